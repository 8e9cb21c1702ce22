/*
 * Per-section counts of areas, completed areas and skipped areas. No code here keeps the three
 * totals consistent with each other.
 */
namespace eCAM.Core.Models.Areas {
    public class AreaSection {
        public int fkWardAreaFunctionalRiskCategoryId { get; set; }
        public int SectionId { get; set; }
        public string Title { get; set; }
        public int TotalAreas { get; set; }
        public int TotalAreasCompleted { get; set; }
        public int TotalAreasSkipped { get; set; }
    }
}
