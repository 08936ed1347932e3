<%@ Page Language="C#" Inherits="_Default" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="btnSubmit" runat="server" Text="上传" OnClick="btnSubmit_Click" />
        <asp:HyperLink ID="HyperLink1" runat="server" Visible="false" />
    </form>
</body>
</html>
