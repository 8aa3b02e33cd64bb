/*
 * Hub data model for one product, identified by serial number, with its family and its type given
 * by ID and optionally as an object.
 */
using System;

namespace ToolConfig.SignalR.Models
{
    public class Product : Model
    {
        public string SerialNumber
        {
            get;
            set;
        }

        public string Types
        {
            get;
            set;
        }

        public ProductFamily Family { get; set; }
        public long TypeID { get; set; }
        public ProductType? Type { get; set; }
    }
    
}
