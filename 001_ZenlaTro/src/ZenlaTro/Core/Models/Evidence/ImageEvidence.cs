/*
 * SQLite row for image evidence keyed by Guid. It holds the image data as text with its name,
 * capture time, slot, ward, area and question ids, and a signature flag.
 */
namespace ZenlaTro.Core.Models.Evidence
{
    using System;

    using Abstract;
    using SQLite;

    public class ImageEvidence : IItemSecection<Guid>
    {
        [PrimaryKey]
        public Guid Id { get; set; }

        public string Data { get; set; }

        public string ImageName { get; set; }

        public DateTime CapturedDate { get; set; }

        public int SlotId { get; set; }

        public int WardId { get; set; }

        public int AreaId { get; set; }

        public int QuestionId { get; set; }

        public int QuestionType { get; set; }

        public bool IsSignature { get; set; }


        /// <summary>
        /// Uses ImageName as the item name for IItemSecection.
        /// </summary>
        public string CheckItemName => this.ImageName;
    }
}
