/*
 * SignalR client wrapper shared through one static Instance. Connect builds and starts the hub
 * connection, and each Get or Update method logs and then invokes one named hub method on it,
 * returning the server's deserialized reply. Connect has to run first, since those methods
 * dereference connection without a check. There are two restart paths: automatic reconnect using
 * the fixed delay from BELSARIXHubRetryPolicy, and an OnClosed handler that starts the connection
 * again after a short random wait. Disconnect detaches that handler before stopping.
 */
using ToolConfig.SignalR.Models;
using ToolConfig.Models;
using Microsoft.AspNetCore.SignalR.Client;
using NLog;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ToolConfig.SignalR
{
    public class LockerHubClient
    {
        public static readonly Logger LOG = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created when the type is initialized and shared by all callers, it has no connection
        /// until Connect runs.
        /// </summary>
        public static LockerHubClient Instance { get; } = new LockerHubClient();
        /// <summary>
        /// Null until Connect first runs, after which each Connect call assigns a new instance.
        /// </summary>
        HubConnection? connection;

        public async Task<List<UserModel>?> GetUsersAsync()
        {
            LOG.Info($"Invoking GetUsers");
            // The null-forgiving operator only silences the compiler, so without a prior Connect
            // this line throws.
            return await connection!.InvokeAsync<List<UserModel>>("GetUsers");
        }

        public async Task<string?> GetReportsAsync(DateTime start, DateTime end)
        {
            LOG.Info($"Invoking GetReport");
            return await connection!.InvokeAsync<string>("GetReport", start, end);
        }
        public async Task UpdateUsersAsync(List<UserModel> users)
        {
            LOG.Info($"Invoking UpdateUsers");
            await connection!.InvokeAsync("UpdateUsers", users);
        }
        public async Task UpdateProductTypesAsync(List<ProductType> types)
        {
            LOG.Info($"Invoking UpdateProductTypes");
            await connection!.InvokeAsync("UpdateProductTypes", types);
        }
        public async Task<List<ProductType>?> GetProductTypesAsync()
        {
            LOG.Info($"Invoking GetProductTypes");
            return await connection!.InvokeAsync <List<ProductType>>("GetProductTypes");
        }

        public async Task<List<Event>?> GetEventsAsync(string? search, DateTime? start, DateTime? end)
        {
            LOG.Info($"Invoking GetEvents");
            // search, start and end are sent as given, including nulls, and filtering is left to
            // the hub.
            return await connection!.InvokeAsync<List<Event>>("GetEvents", search, start, end);
        }
        public async Task UpdateProductsAsync(List<Product> products)
        {
            LOG.Info($"Invoking UpdateProducts");
            await connection!.InvokeAsync("UpdateProducts", products);
        }
        public async Task<List<Product>?> GetProductsAsync()
        {
            LOG.Info($"Invoking GetProducts");
            return await connection!.InvokeAsync<List<Product>>("GetProducts");
        }

        /// <summary>
        /// Failures are written to the console and the log. If StartAsync fails, connection holds an
        /// unstarted instance and IsConnected returns false.
        /// </summary>
        public async Task Connect(string endpoint)
        {
            try
            {
                LOG.Info($"Connecting to {endpoint}");
                connection = new HubConnectionBuilder()
                .WithUrl(new Uri(endpoint))
                .WithAutomaticReconnect(new BELSARIXHubRetryPolicy())
                .Build();
                await connection.StartAsync();
                // The handler is attached only after a successful start, so a failed Connect
                // leaves no restart handler.
                connection.Closed += OnClosed;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
                LOG.Error(e);
            }
        }

        private async Task OnClosed(Exception? error)
        {
            try
            {
                LOG.Info(error, $"Disconnected");
                Console.WriteLine($"Disconnected");
                // Next(0, 5) yields 0 to 4, so the wait is 0, 1000, 2000, 3000 or 4000 ms before
                // restarting.
                await Task.Delay(new Random().Next(0, 5) * 1000);
                if (connection != null)
                {
                    await connection.StartAsync();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
                LOG.Error(e);
            }
        }

        public async Task Disconnect()
        {
            try
            {
                Console.WriteLine($"Disconnected");
                if (connection != null)
                {
                    // The handler must be detached before StopAsync, because stopping raises
                    // Closed and OnClosed would otherwise start the connection again.
                    connection.Closed -= OnClosed;
                    await connection.StopAsync();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
                LOG.Error(e);
            }
        }

        public bool IsConnected()
        {
            if (connection == null)
            {
                return false;
            }
            // The Connecting, Reconnecting and Disconnected states all count as not connected.
            return connection.State == HubConnectionState.Connected;
        }
    }
}
