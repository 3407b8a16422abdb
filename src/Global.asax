<%@ Application Language="C#" Inherits="SolmeTor.RMS.WebServiceFronts.Global" %>
