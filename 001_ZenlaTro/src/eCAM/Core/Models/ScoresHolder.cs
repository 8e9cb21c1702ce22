/*
 * Pairs a total and an actual score under an Id set at construction.
 */
namespace eCAM.Core.Models {
    public class ScoresHolder {
        public double TotalScore { get; set; }
        public double ActualScore { get; set; }
        public string Id { get; set; }

        public ScoresHolder(string Id) {
            this.Id = Id;
        }
    }
}
