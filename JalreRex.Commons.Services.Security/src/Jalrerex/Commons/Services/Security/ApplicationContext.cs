/*
 * Holds the logged-in user as a settable property for the application.
 */
using Jalrerex.Commons.Services.Security.Domain;

namespace Jalrerex.Commons.Services.Security
{
    public class ApplicationContext
    {

        public User UserLogin { get; set; }

    }
    }
