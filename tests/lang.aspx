<%@ Page Language="C#" %><% Session["LangID"] = 2; %>
