/*
 * Hub data model for a user with a role and a product family, plus the two enums these fields use.
 */
using System;

namespace ToolConfig.SignalR.Models
{
    public class UserModel : Model
    {
        public String Name { get; set; }

        public String Department { get; set; }

        public string Token { get; set; }

        public UserType Type { get; set; }

        /// <summary>
        /// None is the first member, so this default equals an unset enum anyway.
        /// </summary>
        public ProductFamily Family { get; set; } = ProductFamily.None;
    }

    public enum UserType
    {
        User, Admin
    }

    public enum ProductFamily
    {
        None, INVIA, PLANCK
    }
}
