/*
 * Holds checkbox labels, a matching list of action ids and one checked flag per label, plus
 * comment and photo text, with Dispose setting every reference to null.
 */
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    public class ActionsCheckBoxes : System.IDisposable
    {
        public List<string> CheckBoxesNames { get; set; }
        public List<string> pkDefaultActionId { get; set; }

        public string Comments;
        public string Photo;

        public List<bool> btnCheckBoxes;

        public ActionsCheckBoxes()
        {

        }

        /// <summary>
        /// The flag list is sized from inputNames alone and starts all false, so three labels give
        /// three false flags, whatever the length of inputDefaultActionId.
        /// </summary>
        public ActionsCheckBoxes(List<string> inputNames, List<string> inputDefaultActionId)
        {
            btnCheckBoxes = new List<bool>();
            for (int i = 0; i < inputNames.Count; i++)
            {
                btnCheckBoxes.Add(false);
            }
            this.CheckBoxesNames = inputNames;
            this.pkDefaultActionId = inputDefaultActionId;
        }

        public void Dispose()
        {
            Comments = Photo = null;
            btnCheckBoxes = null;
            this.CheckBoxesNames = pkDefaultActionId = null;
        }
    }
}
