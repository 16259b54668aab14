/*
 * Transformation contract with settable relationships, a read-only relationships description and a
 * settable separator display string.
 */
namespace Elmerio.Connect.Web
{
    public interface IRelationshipsTransformation
    {
        RelationshipsViewInformation Relationships { get; set; }

        string RelationshipsDescription { get; }

        string LeftAndRightSeparatorStrDisplay { get; set; }
    }
}
