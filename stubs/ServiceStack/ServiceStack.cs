// Stand-in for ServiceStack v3 (ServiceStack.ServiceHost, ServiceStack.WebHost.Endpoints, Funq), which NuGet
// does not serve: it routes a path to its request type, binds the request from the query string, form and
// JSON body, calls the Any method of the service and writes the result as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using ServiceStack.ServiceHost;
using ServiceStack.Text;

namespace Funq
{
    /// <summary>
    /// Empty in this stub, unlike Funq, whose Container registers and resolves dependencies, so
    /// Configure can register nothing here.
    /// </summary>
    public class Container
    {
    }
}

namespace ServiceStack.ServiceHost
{
    public interface IService
    {
    }
}

namespace ServiceStack.WebHost.Endpoints
{
    public class ServiceRoutes
    {
        private readonly List<KeyValuePair<string[], Type>> _Routes = new List<KeyValuePair<string[], Type>>();

        public ServiceRoutes Add<T>(string path)
        {
            _Routes.Add(new KeyValuePair<string[], Type>(Split(path), typeof(T)));
            return this;
        }

        private static string[] Split(string path)
        {
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        // The request type of the path; its {Name} parts go into values.
        public Type Match(string path, IDictionary<string, string> values)
        {
            string[] parts = Split(path);
            foreach (KeyValuePair<string[], Type> route in _Routes.Where(r => r.Key.Length == parts.Length))
            {
                if (route.Key.Where((part, i) => !part.StartsWith("{") && !part.Equals(parts[i], StringComparison.OrdinalIgnoreCase)).Any()) continue;
                for (int i = 0; i < parts.Length; i++)
                {
                    if (route.Key[i].StartsWith("{")) values[route.Key[i].Trim('{', '}')] = HttpUtility.UrlDecode(parts[i]);
                }
                return route.Value;
            }
            return null;
        }
    }

    public abstract class AppHostBase
    {
        public static AppHostBase Instance { get; private set; }
        public ServiceRoutes Routes { get; private set; }
        private readonly Assembly[] _Assemblies;

        protected AppHostBase(string serviceName, params Assembly[] assembliesWithServices)
        {
            _Assemblies = assembliesWithServices;
            Routes = new ServiceRoutes();
        }

        public abstract void Configure(Funq.Container container);

        public void Init()
        {
            Configure(new Funq.Container());
            Instance = this;
        }

        public object Execute(Type requestType, string body, IDictionary<string, string> values)
        {
            object request = string.IsNullOrWhiteSpace(body) ? Activator.CreateInstance(requestType) : JsonSerializer.DeserializeFromString(body, requestType);
            foreach (KeyValuePair<string, string> value in values)
            {
                PropertyInfo property = requestType.GetProperty(value.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null) continue;
                property.SetValue(request, property.PropertyType == typeof(string) ? value.Value : JsonSerializer.DeserializeFromString(value.Value, property.PropertyType));
            }
            // Picks the first IService with an Any method for the request type and ignores the
            // HTTP verb, unlike ServiceStack, which also dispatches to verb-named methods such as
            // Get and Post.
            Type service = _Assemblies.SelectMany(a => a.GetTypes()).First(t => typeof(IService).IsAssignableFrom(t) && t.GetMethod("Any", new[] { requestType }) != null);
            return service.GetMethod("Any", new[] { requestType }).Invoke(Activator.CreateInstance(service), new[] { request });
        }
    }

    public class ServiceStackHttpHandlerFactory : IHttpHandlerFactory, IHttpHandler
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            return this;
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Type requestType = AppHostBase.Instance.Routes.Match(context.Request.AppRelativeCurrentExecutionFilePath.TrimStart('~'), values);
            foreach (var collection in new[] { context.Request.QueryString, context.Request.Form })
            {
                foreach (string key in collection.AllKeys.Where(k => k != null)) values[key] = collection[key];
            }
            context.Response.ContentType = "application/json";
            try
            {
                if (requestType == null) throw new FileNotFoundException("No route for " + context.Request.Path);
                string body = context.Request.ContentType.StartsWith("application/json") ? new StreamReader(context.Request.InputStream).ReadToEnd() : null;
                object result = AppHostBase.Instance.Execute(requestType, body, values);
                context.Response.Write(JsonSerializer.SerializeToString(result, result.GetType()));
            }
            catch (Exception e)
            {
                Exception error = e.InnerException ?? e;
                // Any exception gives 500 once a route matched, unlike ServiceStack, which maps
                // some exception types to other codes, such as ArgumentException to 400.
                context.Response.StatusCode = requestType == null ? 404 : 500;
                context.Response.Write(JsonSerializer.SerializeToString(new { ResponseStatus = new { ErrorCode = error.GetType().Name, error.Message } }));
            }
        }
    }
}
