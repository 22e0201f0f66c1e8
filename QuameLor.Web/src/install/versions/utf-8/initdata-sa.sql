/* QuameLor initdata-sa: demo data of the shop alliance (sa_ tables), run when "install demo data" is chosen */
/* sa_websetting: alliance settings loaded at application start (Global.asax.cs) */
INSERT INTO [sa_websetting] ([WebName], [WebUrl], [WebSitePath], [WebShopUrl], [WebBbsUrl], [WebLogo], [WebImgHttp], [WebImgUrl], [WebTel], [WebFax], [WebEmail], [WebSalesTel], [WebState], [WebSateInfo], [MonthsBegTime], [MonthsEndTime], [EarningsTime], [EarningsPercentage], [Rate], [AccessMode], [MeteKey], [MeteDescription]) VALUES (N'QuameLor商城联盟', 'http://localhost', '/', 'http://localhost', '', '', 'http://localhost', '', '010-00000000', '010-00000000', 'sa@example.com', '400-000-0000', 1, N'', 1, 28, 15, 5, 5, 0, N'商城联盟', N'QuameLor商城联盟');
/* sa_webcategories */
INSERT INTO [sa_webcategories] ([Name], [OrderId], [State]) VALUES (N'综合网站', 1, 1);
INSERT INTO [sa_webcategories] ([Name], [OrderId], [State]) VALUES (N'购物导购', 2, 1);
/* sa_memberaccount, sa_memberinfo, sa_memberbank: one alliance member; links carry ?source=demo01 */
INSERT INTO [sa_memberaccount] ([UPwd], [Email], [Rate]) VALUES ('demo01', 'demo01@example.com', 5);
INSERT INTO [sa_memberinfo] ([UId], [UserName], [UPhone], [UMobile], [UQQ], [UAddress], [UPostcode], [UNetAddress], [UNetName], [UNetCategories], [UIntroduction]) VALUES (1, 'demo01', '010-00000000', '13800000000', '10000', N'北京市东城区', '100000', 'http://localhost', N'演示网站', N'综合网站', N'演示联盟会员');
INSERT INTO [sa_memberbank] ([UId], [UBankType], [UPaymentBank], [UCollectionBank], [UBankNumber], [UBankName]) VALUES (1, N'储蓄卡', 1, N'中国工商银行', '6222000000000000001', 'demo01');
/* sa_adpicture */
INSERT INTO [sa_adpicture] ([Name], [ImgRarUrl], [State], [CreateTime], [Notes]) VALUES (N'联盟推广图片', '', 1, getdate(), N'');
/* end */
