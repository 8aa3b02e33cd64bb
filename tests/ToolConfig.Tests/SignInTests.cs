/*
 * Checks sign-in end to end against the program's own SQLite file. Register wipes and recreates
 * the database and stores the two settings rows, and Login reads them back and verifies the
 * password with CalteviaTools.VerifyPasswordHash. A second test checks how EnumHelper lists an
 * enum.
 */
using System.Linq;
using System.Security.Cryptography;
using ToolConfig.Data;
using ToolConfig.SignalR.Models;
using Xunit;

namespace ToolConfig.Tests
{
    public class SignInTests
    {
        // What RegisterWindow.Register stores, then what LoginWindow.Login checks.
        static void Register(string username, string passwordHash)
        {
            using var db = new AppDBContext();
            // Deleting first lets Register run twice in one test. Key is the primary key, so
            // adding a second Username row would otherwise fail on save.
            db.Database.EnsureDeleted();
            db.Database.EnsureCreated();
            db.Settings.Add(new Settings { Key = SettingKeys.Username.ToString(), Value = username });
            db.Settings.Add(new Settings { Key = SettingKeys.Password.ToString(), Value = passwordHash });
            db.SaveChanges();
        }

        static bool Login(string username, string password)
        {
            using var db = new AppDBContext();
            using var sha256Hash = SHA256.Create();
            var storedUser = db.Settings.Where(b => b.Key == SettingKeys.Username.ToString()).FirstOrDefault();
            var storedPassword = db.Settings.Where(b => b.Key == SettingKeys.Password.ToString()).FirstOrDefault();
            // A missing or different username makes the first test false, so the password row is
            // never dereferenced when no user is stored.
            return storedUser?.Value == username
                && CalteviaTools.VerifyPasswordHash(sha256Hash, password, storedPassword!.Value!);
        }

        [Fact]
        public void RegisteredUserSignsInOnlyWithTheRightPassword()
        {
            using var sha256Hash = SHA256.Create();
            var plainHash = CalteviaTools.GetHash(sha256Hash, "s3cret");
            // 64 hex characters are the 32 bytes of a SHA-256 digest, so GetHash returns the
            // digest as hex.
            Assert.Equal(64, plainHash.Length);
            // Salted: the same password is stored differently each time, never as its plain SHA-256.
            var hash = CalteviaTools.GetPasswordHash("s3cret");
            Assert.NotEqual(hash, CalteviaTools.GetPasswordHash("s3cret"));
            Assert.DoesNotContain(plainHash, hash);

            Register("ana", hash);
            Assert.True(Login("ana", "s3cret"));
            Assert.False(Login("ana", "wrong"));
            Assert.False(Login("luis", "s3cret"));

            // A row stored before salting, SHA-256 hex in either case, still signs in.
            Register("ana", plainHash.ToUpperInvariant());
            Assert.True(Login("ana", "s3cret"));
        }

        [Fact]
        public void EnumHelperListsEveryMemberByName()
        {
            var items = EnumHelper.GetAllValuesAndDescriptions(typeof(ProductFamily)).ToList();
            // Members come back in the order Enum.GetValues gives them, which is by underlying
            // value.
            Assert.Equal(new object[] { ProductFamily.None, ProductFamily.INVIA, ProductFamily.PLANCK }, items.Select(i => i.Value));
            Assert.Equal(new object[] { "None", "INVIA", "PLANCK" }, items.Select(i => i.Description));
        }
    }
}
