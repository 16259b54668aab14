/*
 * Transformation contract with settable column mappings, a read-only mappings description and a
 * settable separator display string.
 */
namespace Elmerio.Connect.Web
{
    public interface IMappedTransformation
    {
        ColumnMappingsViewInformation Mappings { get; set; }

        string MappingsDescription { get; }

        string LeftAndRightSeparatorStrDisplay { get; set; }
    }
}
