/*
 * Maps a BasicGatewayInformation onto a view class by copying its id, display name, comment and
 * type, so views can bind to plain properties.
 */
using System;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public static class GatewayViewExtensions
    {
        /// <summary>
        /// There is no null check before the member reads, so a null source throws
        /// NullReferenceException.
        /// </summary>
        public static GatewayViewInformation ToView(this BasicGatewayInformation remoting)
        {
            return new GatewayViewInformation()
            {
                GatewayId = remoting.GatewayId,
                Comment = remoting.Comment,
                DisplayName = remoting.DisplayName,
                Type = remoting.Type
            };
        }
    }

    public class GatewayViewInformation
    {
        public Guid GatewayId { get; set; }
        public string DisplayName { get; set; }
        public string Comment { get; set; }
        public string Type { get; set; }
    }
}
