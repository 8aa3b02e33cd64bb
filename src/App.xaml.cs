/*
 * Starts the program: reads appsettings.json from the program folder, registers the windows for
 * injection, makes sure the settings database exists and fills the shared locker list from the
 * Lockers section. It then hooks locker selection to the hub client and opens the login window if
 * a username is stored, or the register window if not.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Windows;
using ToolConfig.Context;
using ToolConfig.Data;
using ToolConfig.Models;
using ToolConfig.SignalR;

namespace ToolConfig
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            IConfiguration configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json")
                .Build();
            var services = new ServiceCollection();
            // Registered as IConfiguration, the variable's type, so any window asking for that
            // interface gets this one instance.
            services.AddSingleton(configuration);
            services.AddTransient<LoginWindow>();
            services.AddTransient<RegisterWindow>();
            services.AddTransient<MainWindow>();
            var serviceProvider = services.BuildServiceProvider();

            using var db = new AppDBContext();
            // On first run this creates the database file and its Settings table.
            db.Database.EnsureCreated();
            foreach (var locker in configuration.GetSection("Lockers").GetChildren())
            {
                InfoContext.Lockers.Add(new LockerModel { Name = locker["Name"], Endpoint = locker["Endpoint"] });
            }
            // Selecting a locker moves the hub client over to that locker's endpoint.
            InfoContext.ConnectedLocker.PropertyChanged += async (s, args) =>
            {
                await LockerHubClient.Instance.Disconnect();
                await LockerHubClient.Instance.Connect(InfoContext.ConnectedLocker.Value.Endpoint!);
            };

            // Only the Username row decides which window opens; a stored Password is not checked
            // here.
            if (db.Settings.Any(b => b.Key == SettingKeys.Username.ToString()))
            {
                serviceProvider.GetRequiredService<LoginWindow>().Show();
            }
            else
            {
                serviceProvider.GetRequiredService<RegisterWindow>().Show();
            }
        }
    }
}
