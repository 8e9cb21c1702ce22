/*
 * A ward's score, its text form and a pass flag, set independently.
 */
namespace eCAM.Core.Models {
    using System;

    public class WardOverallScore {
        public string ScoreString { get; set; }
        public double Score { get; set; }
        public Boolean Pass { get; set; }
    }
}
