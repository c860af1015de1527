public partial class ReportPoints_DetailPromotionByMember
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl resultHTML;
}
