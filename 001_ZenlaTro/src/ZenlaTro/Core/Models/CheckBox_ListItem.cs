/*
 * Checkable list item with an untyped id and container, title, icon, disabled and selected flags,
 * plus trailing description text and its colour.
 */
namespace ZenlaTro.Core.Models
{
    public class CheckBox_ListItem
    {
        public object pkItemId { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }

        public bool Disabled { get; set; }

        public bool Selected { get; set; }

        public object Container { get; set; }

        public string PostStringDescription_Spannable { get; set; }

        public string PostStringDescription_Color { get; set; }
    }
}
