<%@ Application Language="C#" Inherits="OnlineEnrollment.MvcApplication" %>
