/*
 * At startup, registers a Web API route and an MVC route, then installs a resolver that builds a
 * new account or home controller with a new repository on each request for that type, and returns
 * null for any other type.
 */
using SoldaNo.Controllers;
using SoldaNo.Models;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace SoldaNo
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // For a Web API call such as api/Account/Check/3, the route takes controller Account,
            // action Check and id 3, and the id may be left off.
            GlobalConfiguration.Configure(config => config.Routes.MapHttpRoute(
                "DefaultApi", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional }));

            // On the MVC route, a bare / falls back to Home/Index.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });

            //This stands where Ninject was: it hands each controller its repository.
            DependencyResolver.SetResolver(
                t => t == typeof(AccountController) ? new AccountController(new AccountRepository())
                   : t == typeof(HomeController) ? (object)new HomeController(new HomeRepository())
                   : null,
                t => new object[0]);
        }
    }
}
