// Stand-in for the Identity Broker service's HTTP API: the images of adapters, connectors, links and lockers.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The image the service shows for an adapter, connector, link or locker: a tile drawn with the initial of its name.
    /// </summary>
    public partial class ApiStore
    {
        private const int ImageSize = 32;

        /// <summary>
        /// Draws the tile of a named item as PNG, answered as binary content.
        /// </summary>
        private static JObject Image(string name, Color background)
        {
            using (var bitmap = new Bitmap(ImageSize, ImageSize))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var brush = new SolidBrush(background))
                using (var font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    graphics.FillRectangle(brush, 0, 0, ImageSize, ImageSize);
                    var initial = string.IsNullOrEmpty(name) ? "?" : name.Substring(0, 1).ToUpperInvariant();
                    graphics.DrawString(initial, font, Brushes.White, 8, 7);
                }

                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return new JObject { { "$binary", Convert.ToBase64String(stream.ToArray()) }, { "$contentType", "image/png" } };
                }
            }
        }

        /// <summary>
        /// The image operations.
        /// </summary>
        private void RegisterImages()
        {
            On(Adapters, "GetAdapterImage", a => Image((string)Find(Adapters, Id(a, "adapterId"))["AdapterName"], Color.SteelBlue));
            On(Connectors, "GetConnectorImage", a => Image((string)Find(Connectors, Id(a, "id"))["DisplayName"], Color.SeaGreen));
            On(Links, "GetLinkImage", a => Image((string)Find(Links, Id(a, "linkId"))["DisplayName"], Color.DarkOrange));
            // The locker image operation names its locker "linkId".
            On(Lockers, "GetLockerImage", a => Image((string)Find(Lockers, Id(a, "linkId"))["DisplayName"], Color.SlateBlue));
        }
    }
}
