// Stand-in for a locker's SignalR hub: the real one runs on the locker and commands it, which
// cannot be had here. It answers the program's LockerHubClient at /lockerhub with the locker's
// users, product types, products and events, held in memory and loaded at start from data.json.
using Microsoft.AspNetCore.SignalR;
using System.Text.Json;
using ToolConfig.Models;
using ToolConfig.SignalR.Models;

namespace LockerHubStub
{
    public class Program
    {
        public static void Main(string[] args) => Build(args).Run();

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSignalR();
            builder.Services.AddSingleton(JsonSerializer.Deserialize<Store>(
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!);
            var app = builder.Build();
            app.MapHub<LockerHub>("/lockerhub");
            return app;
        }
    }

    public class Store
    {
        public List<UserModel> Users { get; set; } = new();
        public List<ProductType> ProductTypes { get; set; } = new();
        public List<Product> Products { get; set; } = new();
        public List<Event> Events { get; set; } = new();
    }

    public class LockerHub(Store store) : Hub
    {
        public List<UserModel> GetUsers() => store.Users;
        public void UpdateUsers(List<UserModel> users) => store.Users = users;
        public List<ProductType> GetProductTypes() => store.ProductTypes;
        public void UpdateProductTypes(List<ProductType> types) => store.ProductTypes = types;
        public List<Product> GetProducts() => store.Products;
        public void UpdateProducts(List<Product> products) => store.Products = products;

        /// <summary>
        /// A search keeps the events with any text field containing it, ignoring case; start and
        /// end keep those whose deposit or retrieval date lies within them. Null is no bound.
        /// </summary>
        public List<Event> GetEvents(string? search, DateTime? start, DateTime? end) =>
            store.Events.Where(e => (string.IsNullOrEmpty(search) || Texts(e).Any(t => t != null && t.Contains(search, StringComparison.OrdinalIgnoreCase)))
                && (start == null && end == null || Within(e, start, end))).ToList();

        /// <summary>
        /// CSV: a header line, then a line per event whose deposit or retrieval date lies in the range.
        /// </summary>
        public string GetReport(DateTime start, DateTime end) =>
            string.Join("\n", store.Events.Where(e => Within(e, start, end)).Select(e => string.Join(",",
                Texts(e).Concat(new[] { $"{e.DepositDate:s}", $"{e.RetrieveDate:s}" })))
                .Prepend("Product,DepositUser,DepositCard,DepositCavity,RetrieveUser,RetrieveCard,RetrieveCavity,DepositDate,RetrieveDate"));

        static string?[] Texts(Event e) =>
            new[] { e.Product, e.DepositUser, e.DepositCard, e.DepositCavity, e.RetrieveUser, e.RetrieveCard, e.RetrieveCavity };

        static bool Within(Event e, DateTime? start, DateTime? end) =>
            new[] { e.DepositDate, e.RetrieveDate }.Any(d => d != null && (start == null || d >= start) && (end == null || d <= end));
    }
}
