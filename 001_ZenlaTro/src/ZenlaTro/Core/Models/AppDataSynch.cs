/*
 * Stores nullable times of the last successful full and mini synchronisations.
 */
namespace ZenlaTro.Core.Models
{
    using System;

    public class AppDataSynch : EntityBase<int>
    {
        public DateTime? LastSuccessfulSynch { get; set; }

        public DateTime? LastSuccessfulMiniSynch { get; set; }
    }
}
