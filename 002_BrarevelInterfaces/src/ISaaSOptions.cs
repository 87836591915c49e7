/*
 * Read-only settings for a remote service: a server Uri, a user name and a password.
 */
using System;

namespace Brarevel.Interfaces
{
    public interface ISaaSOptions
    {
        Uri ServerAddress { get; }
        string UserName { get; }
        string Password { get; }
    }
}
