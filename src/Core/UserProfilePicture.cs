/*
 * Serializable picture whose text form is its url, null when unset.
 */
using System;

namespace LANVEVEX.Modules.UserProfile
{
    [Serializable]
    public class UserProfilePicture
    {
        public string url;

        public override string ToString()
        {
            return url;
        }
    }
}
