<%@ Page Language="C#" CodeBehind="detailpromotionbymember.aspx.cs" Inherits="ReportPoints_DetailPromotionByMember" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<div id="resultHTML" runat="server"></div>
</body>
</html>
