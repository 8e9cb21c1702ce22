using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;
using ZenlaTro.Core;

namespace ZenlaTro.Tests.Core
{
    /// <summary>
    /// An audited area is stored as the JSON of its questions' cells; its score per service is the
    /// weight (likelihood x severity) of each active question of that service, counted as actual
    /// only where the service passed.
    /// </summary>
    public class AuditAreaScoringTests
    {
        /// <summary>A question of one service, as the questionnaire builds it (the Is* values are 0 for the service shown).</summary>
        static RoomQuestionnaireParams Question(string title, string service, string likelihood, string severity)
        {
            var question = new QuestionTextValues
            {
                QuestionName = title,
                Active = 1,
                IsDomestic = service == "domestic" ? 0 : 1,
                IsEstates = service == "estates" ? 0 : 1,
                IsNursing = service == "nursing" ? 0 : 1,
                IsEnvironmental = 1,
                IsPorters = 1,
                IsBeds = 1,
                RoomScores = new RoomScoresParams(likelihood, severity)
            };
            return new RoomQuestionnaireParams(question);
        }

        [Fact]
        public void AFailedServiceScoresNothingAndAnInactiveQuestionIsLeftOut()
        {
            var floor = Question("Floor", "domestic", "2", "3");
            floor.bDomesticExpanted = true;
            var walls = Question("Walls and ceiling", "estates", "1", "2");
            var bed = Question("Patient bed", "nursing", "3", "3");
            var toilet = Question("Toilet", "domestic", "2", "2");
            bed.bEnabledCell = false;
            var area = new AreaAudited { QuestionareDataJSON = JsonConvert.SerializeObject(new List<RoomQuestionnaireParams> { floor, walls, bed, toilet }) };

            area.getAreaScores(out string domesticTotal, out string domesticActual, out string estatesTotal, out string estatesActual,
                out string nursingTotal, out string nursingActual, out _, out _, out _, out _, out _, out _);

            Assert.Equal(("10", "4"), (domesticTotal, domesticActual));
            Assert.Equal(("2", "2"), (estatesTotal, estatesActual));
            Assert.Equal(("0", "0"), (nursingTotal, nursingActual));
        }
    }
}
