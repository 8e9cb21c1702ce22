/*
 * A numeric star rating with its description. The parameterless constructor gives 0 with "N/A".
 * The other constructor takes both values as given.
 */
namespace eCAM.Core.Models {
    public class StarRating {
        public string StarRatingDescription { get; set; }
        public int StarRatingValue { get; set; }

        public StarRating() {
            StarRatingValue = 0;
            StarRatingDescription = "N/A";
        }
        public StarRating(int StarRatingValue, string StarRatingDescription) {
            this.StarRatingValue = StarRatingValue;
            this.StarRatingDescription = StarRatingDescription;
        }
    }
}
