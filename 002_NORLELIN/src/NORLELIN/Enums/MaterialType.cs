/*
 * Lists foil materials, each with a code, a description and a localized display-name key.
 */
using NORLELIN.Entities.Attributes;

namespace NORLELIN.Enums
{
    public enum MaterialType
    {
        /// <summary>
        /// Plain aluminium has a false first flag, unlike gold epoxy.
        /// </summary>
        [DescriptionCodeField("AL", "Plain aluminium", false, true)]
        [LocalizedDisplayName("enumMaterialType_PlainAluminium")]
        PLAIN_ALUMINIUM = 0,

        [LocalizedDisplayName("enumMaterialType_GoldEpoxy")]
        [DescriptionCodeField("GE", "Gold epoxy coated alimunium foil", true, true)]
        GOLD_EPOXY = 1
    }
}
