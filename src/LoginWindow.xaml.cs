/*
 * Login window that checks the entered credentials against the Username and Password rows of the
 * Settings table. On success it opens the main window taken from the service provider and closes
 * itself. Both dependencies arrive through the constructor, and the window is its own data
 * context.
 */
using ToolConfig.Data;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;

namespace ToolConfig
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        public readonly IServiceProvider ServiceProvider;
        public readonly IConfiguration Configuration;
        public LoginWindow(IConfiguration Configuration, IServiceProvider ServiceProvider)
        {
            this.Configuration = Configuration;
            this.ServiceProvider = ServiceProvider;
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// Signs in when the stored Username matches exactly and the trimmed password matches the
        /// stored Password setting (CalteviaTools.VerifyPasswordHash).
        /// </summary>
        public void Login(object sender, EventArgs e)
        {
            using var db = new AppDBContext();
            using SHA256 sha256Hash = SHA256.Create();
            // A missing row gives null, and if several rows share a key only the first one
            // returned is used.
            Settings? username = db.Settings.Where(b => b.Key == SettingKeys.Username.ToString()).FirstOrDefault();
            Settings? password = db.Settings.Where(b => b.Key == SettingKeys.Password.ToString()).FirstOrDefault();
            // A missing or empty stored value fails the login, so nobody can sign in until both
            // rows exist, and the username comparison is case-sensitive.
            if(username != null && 
                password != null &&
                !String.IsNullOrEmpty(username.Value) &&
                !String.IsNullOrEmpty(password.Value) &&
                username.Value.Equals(Username.Text.Trim()) &&
                CalteviaTools.VerifyPasswordHash(sha256Hash, Password.Password.Trim(), password.Value)
                )
            {
                ServiceProvider.GetRequiredService<MainWindow>().Show();
                Close();
            } else
            {
                // A failed attempt clears both fields and gives no other feedback.
                Username.Text = "";
                Password.Password = "";
            }
        }
    }
}
