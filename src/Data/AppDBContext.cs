using Microsoft.EntityFrameworkCore;
using System;
using System.IO;

namespace ToolConfig.Data
{
    /// <summary>
    /// The program's own settings, in a SQLite file next to the program.
    /// </summary>
    public class AppDBContext : DbContext
    {
        public DbSet<Settings> Settings { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite($"Data Source={Path.Combine(AppContext.BaseDirectory, "ToolConfig.db")}");
        }
    }
}
