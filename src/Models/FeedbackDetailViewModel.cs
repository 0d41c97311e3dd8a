/*
 * View model that adds an optional feedback record to the module view data.
 */
using SERP.BaseService.Entities;
using SERP.Framework.MvcModules;

namespace SERP.OPACModules.LibraryFeedbackDetail.Models;

public class FeedbackDetailViewModel : ModuleViewModel
{
    public FeedbackEntity? Feedback { get; set; }
}
