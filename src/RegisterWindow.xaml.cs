using ToolConfig.Data;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Windows;

namespace ToolConfig
{
    /// <summary>
    /// Interaction logic for RegisterWindow.xaml
    /// </summary>
    public partial class RegisterWindow : Window
    {
        public readonly IServiceProvider ServiceProvider;
        public readonly IConfiguration Configuration;
        public RegisterWindow(IConfiguration Configuration, IServiceProvider ServiceProvider)
        {
            this.Configuration = Configuration;
            this.ServiceProvider = ServiceProvider;
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// Stores the trimmed username and the salted hash (CalteviaTools.GetPasswordHash) of the
        /// trimmed password as two Settings rows, then opens the login window.
        /// </summary>
        public void Register(object sender, EventArgs e)
        {
            using var db = new AppDBContext();
            db.Settings.Add(new Settings()
            {
                Key = SettingKeys.Username.ToString(),
                Value = Username.Text.Trim(),
            });
            db.Settings.Add(new Settings()
            {
                Key = SettingKeys.Password.ToString(),
                Value = CalteviaTools.GetPasswordHash(Password.Password.Trim()),
            });
            // Both rows are saved in one SaveChanges call, so they are written together or not at
            // all.
            db.SaveChanges();
            // Login is shown before Close so a window stays open.
            ServiceProvider.GetRequiredService<LoginWindow>()?.Show();
            Close();
        }
    }
}
