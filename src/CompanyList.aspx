<%@ Page Language="C#" CodeBehind="CompanyList.aspx.cs" Inherits="Page_CompanyList" %>
<form runat="server">
    <asp:GridView ID="gvCompanyList" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" OnRowDataBound="gvCompanyList_RowDataBound" OnRowCommand="gvCompanyList_RowCommand">
        <Columns>
            <asp:BoundField DataField="Id" />
            <asp:BoundField DataField="Name" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lbtnStatus" runat="server" CommandArgument='<%# Eval("Id") %>' />
                    <asp:LinkButton ID="lbtnRecommend" runat="server" CommandArgument='<%# Eval("Id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</form>
