<%@ Application Codebehind="Global.asax.cs" Inherits="SoldaNo.MvcApplication" Language="C#" %>
