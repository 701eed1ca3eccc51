// Stand-in for Volo.Abp.AspNetCore.Mvc (not served here; no sign-in server): app services as HTTP endpoints,
// "Authorization: Bearer <name>" as sign-in, and errors as JSON {"error":{"code","message"}}.
using System.ComponentModel;
using System.Reflection;
using System.Security.Claims;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ExceptionHandling;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    /// <summary>
    /// Only adds the HTTP context accessor, whereas ABP's module also sets up MVC and the automatic
    /// API controllers.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddHttpContextAccessor();
    }
}

public static class AppServiceEndpoints
{
    private static readonly string[] Verbs = { "Get", "Create", "Update", "Delete" };

    // Route: api/app/{class name less "AppService"}[/{id}][/{action}], kebab-case; the verb comes from the method name.
    public static void MapAppServices(this WebApplication app, Assembly assembly)
    {
        app.Use((context, next) =>
        {
            var authorization = context.Request.Headers.Authorization.ToString();
            if (authorization.StartsWith("Bearer ") && authorization.Length > 7)
            {
                context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, authorization[7..]) }, "Bearer"));
            }

            return next(context);
        });

        var serviceTypes = assembly.GetTypes().Where(t => !t.IsAbstract && t.IsAssignableTo(typeof(ApplicationService)) &&
                                                          t.GetCustomAttribute<RemoteServiceAttribute>()?.IsEnabled != false);
        foreach (var serviceType in serviceTypes)
        {
            var methods = serviceType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => !m.IsSpecialName && m.ReturnType.IsAssignableTo(typeof(Task)));
            foreach (var method in methods)
            {
                var verbName = Verbs.FirstOrDefault(method.Name.StartsWith);
                var verb = verbName switch { "Get" => "GET", "Update" => "PUT", "Delete" => "DELETE", _ => "POST" };
                var route = "api/app/" + Kebab(serviceType.Name.RemovePostFix("AppService"));
                foreach (var parameter in method.GetParameters().Where(p => p.Name == "id"))
                {
                    route += IsSimple(parameter.ParameterType)
                        ? "/{id}"
                        : string.Concat(parameter.ParameterType.GetProperties().Select(p => "/{" + p.Name + "}"));
                }

                var action = Kebab(method.Name[(verbName?.Length ?? 0)..].RemovePostFix("Async").RemovePostFix("List"));
                route += action.Length > 0 ? "/" + action : "";
                app.MapMethods(route, new[] { verb }, context => InvokeAsync(context, serviceType, method, verb));
            }
        }
    }

    private static async Task InvokeAsync(HttpContext context, Type serviceType, MethodInfo method, string verb)
    {
        try
        {
            // Only an Authorize attribute on the method itself is seen, and only sign-in is
            // checked; ABP also applies one placed on the class and checks its policy.
            if (method.IsDefined(typeof(AuthorizeAttribute)) && context.User.Identity?.IsAuthenticated != true)
            {
                throw new AbpAuthorizationException("Authorization failed: the caller is not signed in.");
            }

            var service = (ApplicationService)context.RequestServices.GetRequiredService(serviceType);
            service.LazyServiceProvider = context.RequestServices.GetRequiredService<IAbpLazyServiceProvider>();
            var arguments = new List<object>();
            foreach (var parameter in method.GetParameters())
            {
                arguments.Add(parameter.Name == "id"
                    ? Bind(parameter.ParameterType, "id", name => context.Request.RouteValues[name]?.ToString())
                    : verb is "POST" or "PUT"
                        ? await context.Request.ReadFromJsonAsync(parameter.ParameterType)
                        : Bind(parameter.ParameterType, parameter.Name, name => context.Request.Query[name].FirstOrDefault()));
            }

            var task = (Task)method.Invoke(service, arguments.ToArray());
            await task!;
            if (method.ReturnType.IsGenericType)
            {
                await context.Response.WriteAsJsonAsync(task.GetType().GetProperty("Result")!.GetValue(task), method.ReturnType.GetGenericArguments()[0]);
            }
            else
            {
                context.Response.StatusCode = StatusCodes.Status204NoContent;
            }
        }
        catch (Exception exception)
        {
            var error = exception is TargetInvocationException { InnerException: { } inner } ? inner : exception;
            // Any error without its own status code gives 500, and its message is sent as is; ABP
            // gives 401 or 403 for an authorization error and hides the message of an error not
            // meant for users.
            context.Response.StatusCode = error is IHasHttpStatusCode status ? status.HttpStatusCode : StatusCodes.Status500InternalServerError;
            await context.Response.WriteAsJsonAsync(new { error = new { code = (error as IHasErrorCode)?.Code, message = error.Message } });
        }
    }

    // A simple value comes from its own name; a class gets each property from the name of that property.
    private static object Bind(Type type, string name, Func<string, string> value)
    {
        if (IsSimple(type))
        {
            return value(name) is { } text ? TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text) : null;
        }

        var model = Activator.CreateInstance(type);
        foreach (var property in type.GetProperties().Where(p => p.CanWrite))
        {
            if (value(property.Name) is { Length: > 0 } text)
            {
                property.SetValue(model, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text));
            }
        }

        return model;
    }

    private static bool IsSimple(Type type) => TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string));

    private static string Kebab(string name) => Regex.Replace(name, "(?<=[a-z0-9])([A-Z])", "-$1").ToLowerInvariant();
}
