namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;

    /// <summary>
    /// A device asks for credentials: its address, the realm it names and its message.
    /// </summary>
    public class AuthorizationEventArgs : EventArgs
    {
        public AuthorizationEventArgs(string address, string realm, string message)
        {
            Address = address;
            Realm = realm;
            Message = message;
        }

        public string Address { get; private set; }
        public string Realm { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>Returns true when the handler supplied credentials.</summary>
    public delegate bool AuthorizationRequiredHandler(object sender, AuthorizationEventArgs e);
}
