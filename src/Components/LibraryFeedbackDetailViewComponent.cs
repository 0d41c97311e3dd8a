/*
 * Renders a library feedback detail module: it processes the serialized module view model,
 * resolves the module's view path, loads the feedback record named by the request's "id" query
 * value under the tenant's root app id, and passes a view model combining that record with the
 * module settings to the view.
 */
using SERP.BaseFeedback.Business;
using SERP.Framework.Common;
using SERP.Framework.MvcModules;
using SERP.OPACModules.LibraryFeedbackDetail.Models;
using SERP.PortalModules.Base.Business;

using Microsoft.AspNetCore.Mvc;

using Weikio.PluginFramework.Abstractions;

namespace SERP.OPACModules.LibraryFeedbackDetail.Components;

public class LibraryFeedbackDetailViewComponent : BaseModuleComponent
{
    #region Constructor(s)
    public LibraryFeedbackDetailViewComponent(IFeedbackService feedbackService,
        IServiceProvider serviceProvider, 
        IPluginCatalog pluginCatalog,
        IPortalSettingService portalSettingService, 
        TenantSettings tenantSetting) : base(serviceProvider,
        pluginCatalog,
        portalSettingService,
        tenantSetting)
    {
        _feedbackService = feedbackService;
        _tenantSetting = tenantSetting;
    }
    #endregion

    #region Method(s)
    public override async Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
    {
        var viewModel = await Process(moduleViewModel);
        var viewPath = GetViewPath(viewModel, "LibraryFeedbackDetail", "LibraryFeedbackDetail.cshtml");

        // A missing or malformed id does not throw; TryParse fails and the lookup receives the
        // empty Guid instead.
        var id = HttpContext.Request.Query["id"];
        var feedback = await _feedbackService.FindAsync(_tenantSetting.RootAppId,
            Guid.TryParse(id, out var feedbackId) ? feedbackId : default);

        var resultModel = new FeedbackDetailViewModel
        {
            Feedback = feedback
        };

        // Copies the base module properties from the processed view model onto the result, which
        // already holds the feedback record.
        resultModel = AutoMapperUtils.AutoMap<ModuleViewModel, FeedbackDetailViewModel>(viewModel, resultModel);

        return View(viewPath, resultModel);
    }
    #endregion

    #region Private field(s)
    private readonly IFeedbackService _feedbackService;
    private readonly TenantSettings _tenantSetting;
    #endregion
}
