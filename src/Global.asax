<%@ Application Language="C#" Inherits="GALRINEX.Global" %>
