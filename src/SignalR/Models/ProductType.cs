/*
 * Hub data model naming a product type by family, brand and model.
 */
namespace ToolConfig.SignalR.Models
{
    public class ProductType : Model
    {
        public ProductFamily Family { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
    }
    
}
