// Stand-in for the portal, its framework and feedback service: the start.
using SERP.BaseFeedback.Business;
using SERP.BaseService.Entities;
using SERP.Framework.Common;
using SERP.PortalModules.Base.Business;

using Mapster;
using Microsoft.AspNetCore.Mvc;

using Weikio.PluginFramework.Abstractions;

// Runs a minimal MVC host whose only route, GET "{module}", renders the view component named by
// that path segment with an empty JSON object as its model, while feedback lookups read records
// from the "Feedback" configuration section.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
builder.Services.AddSingleton(builder.Configuration.Get<TenantSettings>()!)
    .AddSingleton<IFeedbackService, FeedbackService>()
    .AddSingleton<IPortalSettingService, PortalSettingService>()
    .AddSingleton<IPluginCatalog, PluginCatalog>();
var app = builder.Build();
app.MapControllers();
app.Run();

public class PortalController : Controller
{
    [HttpGet("{module}")]
    public IActionResult Show(string module) => ViewComponent(module, new { moduleViewModel = "{}" });
}

namespace SERP.BaseService.Entities
{
    public record FeedbackEntity(Guid Id, Guid AppId, string Content);
}

namespace SERP.BaseFeedback.Business
{
    public interface IFeedbackService { Task<FeedbackEntity?> FindAsync(Guid appId, Guid id); }
    public class FeedbackService(IConfiguration configuration) : IFeedbackService
    {
        public Task<FeedbackEntity?> FindAsync(Guid appId, Guid id) =>
            Task.FromResult(configuration.GetSection("Feedback").Get<FeedbackEntity[]>()?
                .FirstOrDefault(f => f.AppId == appId && f.Id == id));
    }
}

namespace SERP.Framework.Common
{
    public record TenantSettings(Guid RootAppId);
    public static class AutoMapperUtils
    {
        public static TDestination AutoMap<TSource, TDestination>(TSource source, TDestination destination) => source.Adapt(destination);
    }
}

namespace SERP.Framework.MvcModules
{
    public class ModuleViewModel { }
    public abstract class BaseModuleComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog,
        IPortalSettingService portalSettingService, TenantSettings tenantSettings) : ViewComponent
    {
        public abstract Task<IViewComponentResult> InvokeAsync(string moduleViewModel);
        protected Task<ModuleViewModel> Process(string moduleViewModel) =>
            Task.FromResult(System.Text.Json.JsonSerializer.Deserialize<ModuleViewModel>(moduleViewModel)!);
        protected string GetViewPath(ModuleViewModel viewModel, string moduleName, string viewName) =>
            $"~/src/Views/{moduleName}/{viewName}";
    }
}

namespace SERP.PortalModules.Base.Business
{
    public interface IPortalSettingService { }
    public class PortalSettingService : IPortalSettingService { }
}

namespace Weikio.PluginFramework.Abstractions
{
    public interface IPluginCatalog { }
    public class PluginCatalog : IPluginCatalog { }
}
