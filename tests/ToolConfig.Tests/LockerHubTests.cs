/*
 * Runs LockerHubClient.Instance against a hub started afresh for each test, so data saved by one
 * test never reaches another. InitializeAsync starts the hub and connects the shared client, and
 * DisposeAsync disconnects it and stops the hub. Because the client is one shared instance, the
 * tests rely on xUnit running one class's tests one at a time.
 */
extern alias hub;
using Microsoft.AspNetCore.Builder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ToolConfig.SignalR;
using ToolConfig.SignalR.Models;
using Xunit;
using HubProgram = hub::LockerHubStub.Program;

namespace ToolConfig.Tests
{
    /// <summary>
    /// The hub calls through LockerHubClient.Instance, against the stand-in hub on a free loopback
    /// port, started anew (with data.json's data) for each test.
    /// </summary>
    public class LockerHubTests : IAsyncLifetime
    {
        readonly LockerHubClient client = LockerHubClient.Instance;
        WebApplication? app;

        public async Task InitializeAsync()
        {
            // Port 0 makes the system choose a free port; once StartAsync has run, app.Urls
            // reports the port actually bound.
            app = HubProgram.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await app.StartAsync();
            await client.Connect(app.Urls.First() + "/lockerhub");
        }

        public async Task DisposeAsync()
        {
            await client.Disconnect();
            await app!.StopAsync();
        }

        [Fact]
        public async Task ConnectsAndDisconnects()
        {
            Assert.True(client.IsConnected());
            await client.Disconnect();
            Assert.False(client.IsConnected());
        }

        [Fact]
        public async Task ReconnectsWhenTheHubComesBack()
        {
            // The same address is reused so the client's automatic reconnect finds the new hub
            // where the old one was.
            var url = app!.Urls.First();
            await app.StopAsync();
            app = HubProgram.Build(new[] { "--urls", url });
            await app.StartAsync();

            // BELSARIXHubRetryPolicy waits ten seconds before each attempt.
            for (var i = 0; i < 30 && !client.IsConnected(); i++)
                await Task.Delay(1000);
            Assert.True(client.IsConnected());
        }

        [Fact]
        public async Task ConnectToAPortWhereNothingListensLeavesItDisconnected()
        {
            // Binding port 0 and stopping at once yields a port that was just free, so nothing
            // should be listening when the client tries it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            await client.Disconnect();
            await client.Connect($"http://127.0.0.1:{port}/lockerhub");
            // Connect returns without throwing when the connection is refused; the client is
            // simply left disconnected.
            Assert.False(client.IsConnected());
        }

        [Fact]
        public async Task UsersSavedAreLoadedBack()
        {
            var users = (await client.GetUsersAsync())!;
            users.Add(new UserModel { Name = "Eva", Department = "Stores", Token = "C300", Type = UserType.Admin, Family = ProductFamily.PLANCK });
            await client.UpdateUsersAsync(users);

            var loaded = (await client.GetUsersAsync())!;
            // The loaded users are new objects read from the hub's reply, so the lists are
            // compared by their ToString text.
            Assert.Equal(users.Select(u => u.ToString()), loaded.Select(u => u.ToString()));
        }

        [Fact]
        public async Task ProductTypesSavedAreLoadedBack()
        {
            // The list replaces what the hub held rather than adding to it, so only this one type
            // comes back.
            var types = new List<ProductType> { new ProductType { Family = ProductFamily.INVIA, Brand = "Acme", Model = "Saw" } };
            await client.UpdateProductTypesAsync(types);

            var loaded = (await client.GetProductTypesAsync())!;
            Assert.Equal(types.Select(t => t.ToString()), loaded.Select(t => t.ToString()));
        }

        [Fact]
        public async Task ProductsSavedAreLoadedBack()
        {
            var products = (await client.GetProductsAsync())!;
            products.RemoveAt(0);
            products[0].SerialNumber = "SN-999";
            await client.UpdateProductsAsync(products);

            var loaded = (await client.GetProductsAsync())!;
            // The loaded data holds two products. After the first is removed, the former second
            // one is edited and is the only one left.
            Assert.Equal(new[] { "SN-999" }, loaded.Select(p => p.SerialNumber));
            Assert.Equal(products.Select(p => p.ToString()), loaded.Select(p => p.ToString()));
        }

        [Fact]
        public async Task EventsAreFoundByTextAndByDateRange()
        {
            // The lower-case search still matches, since the hub compares ignoring case.
            var byText = (await client.GetEventsAsync("luis gil", null, null))!;
            Assert.Equal(new[] { "SN-001", "SN-002" }, byText.Select(e => e.Product));

            // Only the first event's retrieval lies in this range.
            var byDate = (await client.GetEventsAsync(null, new DateTime(2026, 11, 3), new DateTime(2026, 11, 10)))!;
            Assert.Equal(new DateTime(2026, 11, 3, 9, 30, 0), byDate.Single().RetrieveDate);

            // Text and date filters apply together, and a null end leaves the range open.
            var both = (await client.GetEventsAsync("C3", new DateTime(2026, 11, 1), null))!;
            Assert.Equal("Ana Lopez", both.Single().RetrieveUser);
            Assert.Equal(3, (await client.GetEventsAsync(null, null, null))!.Count);
        }

        [Fact]
        public async Task ReportHoldsJustTheEventsInTheRange()
        {
            var report = (await client.GetReportsAsync(new DateTime(2026, 11, 15), new DateTime(2026, 12, 31)))!;
            var lines = report.Split('\n');

            Assert.StartsWith("Product,", lines[0]);
            // Report lines keep the hub's stored order, not date order.
            Assert.Equal(new[] { "SN-002", "SN-001" }, lines.Skip(1).Select(l => l.Split(',')[0]));
            Assert.Contains("2026-12-01T10:00:00", lines[2]);
        }
    }
}
