/*
 * Integer constants used as enumerations for the login modes and the splash display modes. The
 * nested static classes only group the values, which callers compare directly.
 */
namespace Operator
{
    public class GlobEnums
    {
        public GlobEnums()
        { 
        }

        /// <summary>
        /// Enumeration for all possible Login modes.
        /// </summary>
        public static class LoginType
        {
            public const int DEFAULT = 1;
            public const int ADMIN = 2;
            public const int ACTIVE_DIRECTORY = 3;  // windows login
        };

        public static class SplashMode
        { 
            public const int SPLASH = 1;
            public const int INFO = 2;
        }
    }
}
