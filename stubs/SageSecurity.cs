// Stand-in for the suite's sign-in service (Sage.Business.Security): sign-in is required when the
// shared folder holds this stand-in's users file, Users.txt, one "user<TAB>password" a line.
using System.IO;

namespace Sage.Business.Security
{
    public class PasswordAuthentication
    {
        public const string UsersFile = "Users.txt";

        internal static string UsersPath
        {
            get
            {
                string shared = Sage.Configuration.Paths.SharedFolder;
                return shared == null ? null : Path.Combine(shared, UsersFile);
            }
        }

        public bool AuthenticationRequired()
        {
            return UsersPath != null && File.Exists(UsersPath);
        }
    }

    public class SecurityState
    {
        public bool Authenticate(string user, string password)
        {
            if (!new PasswordAuthentication().AuthenticationRequired())
            {
                return false;
            }
            foreach (string line in File.ReadAllLines(PasswordAuthentication.UsersPath))
            {
                if (line == user + "\t" + password)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
