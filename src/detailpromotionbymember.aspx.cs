/*
 * Renders two HTML tables, coupon details and product details, for the redemption ID taken from
 * the query string. Page_Load settles the language in session, opens one MySQL connection into
 * objCon and calls GenerateData twice. Each call builds a parameterized SELECT through SqlCommand,
 * writes headers in the session language and one row per record, then appends to resultHTML.
 * Page_Unload closes the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Text;
public partial class ReportPoints_DetailPromotionByMember : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Replaced in Page_Load, used by both GenerateData calls, closed in Page_Unload.
    /// </summary>
    MySqlConnection objCon = new MySqlConnection();
    POSMySQL.POSControl.CDBUtil objDB = new POSMySQL.POSControl.CDBUtil();

    /// <summary>
    /// The Thai labels, English labels and query columns are matched by position: label i heads
    /// column i.
    /// </summary>
    private string[] detail_redeem_coupon_th ={ "รหัสสินค้า", "ชื่อรายการสินค้า", 
         "วันที่หมดอายุ"};
    private string[] detail_redeem_coupon_en ={ "Product Code", "Product Name",
        "Expire Date"};
    /// <summary>
    /// DATE_FORMAT returns the date as year-month-day text, so the cell shows no time part.
    /// </summary>
    private string[] detail_redeem_coupon_query ={"ProductCode","ProductName","DATE_FORMAT(ExpireDate, '%Y-%m-%d')" };

    private string[] detail_redeem_product_th ={ "รหัสสินค้า", "กลุ่มสินค้า", "หมวดสินค้า",
        "ชื่อรายการสินค้า"};
    private string[] detail_redeem_product_en ={ "Product Code", "Product Group", 
        "Product Dept","Product Name" };
    private string[] detail_redeem_product_query ={"ProductCode","ProductGroup","ProductDept","ProductName"};

    /// <summary>
    /// Indexed by LangID minus 1, so 1 gives the English text and 2 the Thai.
    /// </summary>
    private string[] notfound ={ "No data.", "ไม่มีข้อมูล" };
    private string redeemID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["LangID"] == null)
        {
            Session["LangID"] = 1;
        }
        else
        {
            Session["LangID"] = Convert.ToInt32(Session["LangID"]);
        }

        if (!String.IsNullOrEmpty(Request.QueryString["RedeemID"]))
        {
            if (Request.QueryString["RedeemID"] != "" || Request.QueryString["RedeemID"] != null)
            {
                // If RedeemID is absent, redeemID stays null and Convert.ToInt32 turns it into 0
                // below.
                redeemID = Request.QueryString["RedeemID"].ToString();
            }
        }

        try
        {
            objCon = objDB.EstablishConnection();
        }
        catch (Exception ex)
        {
            throw;
        }
        // Coupons are rendered first, so their table appears above the products table.
        GenerateData(Convert.ToInt32(redeemID), detail_redeem_coupon_th, detail_redeem_coupon_en, detail_redeem_coupon_query, "detail_redeem_coupon");
        GenerateData(Convert.ToInt32(redeemID), detail_redeem_product_th, detail_redeem_product_en, detail_redeem_product_query, "detail_redeem_product");
    }

    private string SqlCommand(string[] query, string table)
    {
        // For the coupon columns and detail_redeem_coupon this gives "SELECT ProductCode,
        // ProductName, DATE_FORMAT(...) FROM detail_redeem_coupon WHERE RedeemID = @RedeemID".
        // Only the ID is passed as a parameter.
        string S = "SELECT " + String.Join(", ", query) + " FROM " + table + " WHERE RedeemID = @RedeemID";

        // The result always ends with a semicolon.
        return S + ";";
    }
    private void GenerateData(int redeemid, string[] th, string[] en, string[] query, string table)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append("<table class=\"report\" border=\"1\" style=\"border-collapse: collapse;\" ><tr>");
        // Only LangID 1 or 2 writes header cells.
        switch (Convert.ToInt32(Session["LangID"]))
        {
            case 1:
                foreach (string h in en) sb.Append("<th>" + h + "</th>");
                break;
            case 2:
                foreach (string h in th) sb.Append("<th>" + h + "</th>");
                break;
        }

        sb.Append("</tr>");

        try
        {
            DataTable dt = objDB.List(SqlCommand(query, table), objCon, new MySqlParameter("@RedeemID", redeemid));
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<tr>");
                // Cells are read by position, so they line up with the headers in query order.
                for (int i = 0; i < query.Length; i++) sb.Append("<td>" + dr[i] + "</td>");
                sb.Append("</tr>");
            }
            // The colspan is the column count, for example 3 for coupons, so the message spans the
            // whole row.
            if (dt.Rows.Count == 0)
                sb.Append("<tr><td colspan=\"" + query.Length + "\">" + notfound[Convert.ToInt32(Session["LangID"]) - 1] + "</td></tr>");
        }
        catch (Exception ex)
        {
            throw;
        }


        sb.Append("</table>");
        // Appends, so the second call's table follows the first.
        resultHTML.InnerHtml += sb.ToString();
    }


    protected void Page_Unload(object sender, EventArgs e)
    {
        objCon.Close();
    }

}
