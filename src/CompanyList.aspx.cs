/*
 * Lists companies from the data layer in a grid and lets each row switch a company between active
 * and inactive and toggle its recommended flag. The grid is bound on the first request only. As
 * each data row binds, the company is loaded again by the row's data key, and its current state
 * sets the text and command name of the row's two link buttons. A row command loads the company
 * named by the command argument, applies the change the command names, saves it and rebinds the
 * grid, so the buttons then offer the opposite action.
 */
#region Using Directives
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuasaLia.WADAL.Common;
using QuasaLia.WAModel.Common;
#endregion

public partial class Page_CompanyList : System.Web.UI.Page
{
    private QuasaLia.WADAL.Common.Company dalCompany = new QuasaLia.WADAL.Common.Company();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip binding here, because the row command handler rebinds after its change.
        if (!IsPostBack)
        {
            this.BindCompanyList();
        }
    }

    private void  BindCompanyList()
    {
        this.gvCompanyList.DataSource = dalCompany.GetList(String.Empty).Tables[0];
        this.gvCompanyList.DataBind();
    }
    protected void gvCompanyList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each data row costs one extra GetModel call, and int.Parse throws if the row's key
            // is not integer text.
            QuasaLia.WAModel.Common.Company company = dalCompany.GetModel(int.Parse(gvCompanyList.DataKeys[e.Row.RowIndex].Value.ToString()));
            LinkButton lbtnRecommend = e.Row.FindControl("lbtnRecommend") as LinkButton;
            LinkButton lbtnStatus = e.Row.FindControl("lbtnStatus") as LinkButton;
            // Any status other than "INACTIVE" counts as active, so that row is offered the
            // "INACTIVE" command.
            if (company.Status == "INACTIVE")
            {
                lbtnStatus.Text = "激活";
                lbtnStatus.CommandName = "ACTIVE";
            }
            else
            {
                lbtnStatus.Text = "禁用";
                lbtnStatus.CommandName = "INACTIVE";
            }
            if (company.Recommended)
            {
                lbtnRecommend.Text = "取消推荐";
                lbtnRecommend.CommandName = "CancelRecommend";
            }
            else
            {
                lbtnRecommend.Text = "推荐";
                lbtnRecommend.CommandName = "Recommend";
            }

        }
    }
    protected void gvCompanyList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument must hold the company id as integer text.
        QuasaLia.WAModel.Common.Company company = dalCompany.GetModel(int.Parse(e.CommandArgument.ToString()));

        if (e.CommandName == "ACTIVE")
        {
            company.Status = "ACTIVE";
        }
        if (e.CommandName == "INACTIVE")
        {
            company.Status = "INACTIVE";
        }
        if (e.CommandName == "Recommend")
        {
            company.Recommended = true;
        }
        if (e.CommandName == "CancelRecommend")
        {
            company.Recommended = false;
        }
        // Update runs for any command name, including one that matches none of the four above, in
        // which case the company is saved unchanged.
        dalCompany.Update(company);
        this.BindCompanyList();
    }

}
