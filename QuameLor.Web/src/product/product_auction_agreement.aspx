<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product_auction_agreement.aspx.cs" Inherits="QuameLor.Web.product.product_auction_agreement" %>
