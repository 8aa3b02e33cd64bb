/*
 * Data record of one product event that pairs a retrieval with a deposit, each with its user,
 * card, date and cavity. Every field is nullable.
 */
using System;

namespace ToolConfig.Models
{
    public class Event
    {
        public string? Product { get; set; }

        public string? RetrieveUser { get; set; }

        public string? RetrieveCard { get; set; }

        public DateTime? RetrieveDate { get; set; }

        public string? DepositUser { get; set; }
        public string? DepositCard { get; set; }
        public DateTime? DepositDate { get; set; }

        public string? RetrieveCavity { get; set; }
        public string? DepositCavity { get; set; }
    }
}
