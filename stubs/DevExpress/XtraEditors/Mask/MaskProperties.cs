// Stand-in for DevExpress XtraEditors.Mask: MaskProperties, an editor's input mask settings.
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }

        public bool IgnoreMaskBlank { get; set; } = true;
    }
}
