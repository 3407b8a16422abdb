// Stand-in for ServiceStack v3 (ServiceStack.ServiceHost, ServiceStack.WebHost.Endpoints, Funq),
// which NuGet does not serve: only the members the RMS service uses. It routes a request path to
// its request type, binds the request, calls the service's Any method and writes the result as JSON.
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

        public Type Match(string path, IDictionary<string, string> values)
        {
            string[] parts = Split(path);
            foreach (KeyValuePair<string[], Type> route in _Routes)
            {
                if (route.Key.Length != parts.Length) continue;
                bool matches = true;
                for (int i = 0; i < parts.Length && matches; i++)
                {
                    matches = route.Key[i].StartsWith("{") || string.Equals(route.Key[i], parts[i], StringComparison.OrdinalIgnoreCase);
                }
                if (!matches) continue;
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

        public object Execute(object request)
        {
            foreach (Type type in _Assemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(IService).IsAssignableFrom(t) && !t.IsAbstract))
            {
                MethodInfo method = type.GetMethod("Any", new[] { request.GetType() });
                if (method != null) return method.Invoke(Activator.CreateInstance(type), new[] { request });
            }
            throw new InvalidOperationException("No service for " + request.GetType().Name);
        }

        public object Bind(Type requestType, string body, IDictionary<string, string> values)
        {
            object request = string.IsNullOrWhiteSpace(body) ? Activator.CreateInstance(requestType) : JsonSerializer.DeserializeFromString(body, requestType);
            foreach (KeyValuePair<string, string> value in values)
            {
                PropertyInfo property = requestType.GetProperty(value.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || value.Value == null) continue;
                property.SetValue(request, property.PropertyType == typeof(string) ? value.Value : JsonSerializer.DeserializeFromString(value.Value, property.PropertyType));
            }
            return request;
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
            AppHostBase host = AppHostBase.Instance;
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Type requestType = host.Routes.Match(context.Request.AppRelativeCurrentExecutionFilePath.TrimStart('~'), values);
            context.Response.ContentType = "application/json";
            if (requestType == null)
            {
                context.Response.StatusCode = 404;
                context.Response.Write(JsonSerializer.SerializeToString(new { ResponseStatus = new { ErrorCode = "NotFound", Message = "No route" } }));
                return;
            }
            foreach (var collection in new[] { context.Request.QueryString, context.Request.Form })
            {
                foreach (string key in collection.AllKeys.Where(k => k != null)) values[key] = collection[key];
            }
            try
            {
                string body = context.Request.ContentType.StartsWith("application/json") ? new StreamReader(context.Request.InputStream).ReadToEnd() : null;
                object result = host.Execute(host.Bind(requestType, body, values));
                context.Response.Write(JsonSerializer.SerializeToString(result, result.GetType()));
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException ? e.InnerException : e;
                context.Response.StatusCode = 500;
                context.Response.Write(JsonSerializer.SerializeToString(new { ResponseStatus = new { ErrorCode = error.GetType().Name, Message = error.Message } }));
            }
        }
    }
}
