/* QuameLor initdata: the rows a fresh shop needs (install/index.aspx runs each block between these comment lines as one batch) */
/* mx_websetting: site settings read by SysParameter, admin/systeminfo/site_setting.aspx; row 1 is amended by admin/templates/template.aspx */
INSERT INTO [mx_websetting] ([WebSiteName], [WebSiteTitle], [Tel], [ShopTel], [ServiceTel], [WebRecord], [Fax], [Email], [WebSiteDomain], [WebSitePath], [TmplatePath], [LogoPath], [BannerPath], [MeteKey], [MeteInfo], [CloseWebSite], [CloseWebSiteInfo], [BbsPath], [CloseBBS], [CloseBBSInfo], [PublicMethod], [UsersAgreement]) VALUES (N'QuameLor网上商城', N'QuameLor网上商城', '010-00000000', '010-00000000', '400-000-0000', N'', '010-00000000', 'service@example.com', 'http://localhost', '/', 'templates/default', '', '', N'QuameLor,网上商城', N'QuameLor网上商城', 0, N'网站维护中，请稍后访问。', '', 1, N'论坛已关闭。', 0, N'请遵守本站的会员服务条款。');
/* mx_ShopSetting: shop settings (QuameLor.SQLServerDAL/SystemInfo/ShopSetting.cs); OrdersText is the order number prefix; the picture folders are under the upload folder (SysParameter.PicHttp ends with it) */
INSERT INTO [mx_ShopSetting] ([AllowVisitorBuy], [Coupon], [Thumbnails], [WaterMark], [NumberLimit], [OrdersReceive], [OrdersText], [Tel], [Adress], [Zip], [AllowGroupbuyDeposit], [AllowAuctionDeposit], [ListPicPath], [MidPicPath], [ColorPicPath], [OriPicPath]) VALUES (1, 0, 1, 0, 0, 0, 'MX', '010-00000000', N'北京市东城区', '100000', 0, 0, '/product/list/', '/product/mid/', '/product/color/', '/product/original/');
/* mx_thumbnailssetting, mx_thumbnaillistsetting: image sizes (admin/systeminfo/thumbnails_setting.aspx, thumbnaillist_setting.aspx, admin/product/product_edit.aspx) */
INSERT INTO [mx_thumbnailssetting] ([Type], [ImageWidth], [ImageHeight], [ThumbnailsWidth], [ThumbnailsHeight], [Characters], [CharTransparent], [ImgTransparent], [WatermarkPicturePath], [WatermarkPosition]) VALUES ('0', '800', '800', '300', '300', N'QuameLor', 50, '50', '', '9');
INSERT INTO [mx_thumbnaillistsetting] ([imgheight], [imgwidth]) VALUES ('160', '160');
/* mx_shopstyle: the site theme (admin/templates/template.aspx) */
INSERT INTO [mx_shopstyle] ([Name], [SampleMapPath], [IsDefault], [Version], [CrateTime], [TemplatePath]) VALUES (N'默认模板', '/shopstyle/default.jpg', 1, '1.0', getdate(), 'templates/default');
/* mx_mouldtype: template groups 1 shop pages, 2 member centre, 3 shopping and orders */
INSERT INTO [mx_mouldtype] ([Name], [Description], [AddTime]) VALUES (N'商城页面', N'商城页面', getdate());
INSERT INTO [mx_mouldtype] ([Name], [Description], [AddTime]) VALUES (N'会员中心', N'会员中心', getdate());
INSERT INTO [mx_mouldtype] ([Name], [Description], [AddTime]) VALUES (N'购物订单', N'购物订单', getdate());
/* mx_mouldinfo: every model name the pages look up with MouldInfo.GetModelName, mapped to a file in the site template folder (templates/default/) */
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('Default', 1, 'default.html', N'商城首页', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('Reg', 2, 'reg.html', N'会员登录/注册', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('infolist', 1, 'infolist.html', N'资讯列表', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('infocontent', 1, 'infocontent.html', N'资讯内容', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_orderaddress', 3, 'pro_orderaddress.html', N'订单:收货地址', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_ordership', 3, 'pro_ordership.html', N'订单:配送方式', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_orderpayment', 3, 'pro_orderpayment.html', N'订单:支付方式', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_ordercomplete', 3, 'pro_ordercomplete.html', N'订单:提交完成', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_main', 2, 'me_main.html', N'会员中心首页', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_sendcomment', 2, 'me_sendcomment.html', N'发表评论', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_faver', 2, 'me_faver.html', N'我的收藏', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_getpwd', 2, 'me_getpwd.html', N'找回密码', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_getpwd2', 2, 'me_getpwd2.html', N'找回密码:邮件已发送', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_getpwd3', 2, 'me_getpwd3.html', N'找回密码:设置新密码', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_askreply', 2, 'me_askreply.html', N'我的回复', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_editpwd', 2, 'me_editpwd.html', N'修改密码', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_mycomment', 2, 'me_mycomment.html', N'我的评论', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_procomment', 2, 'me_procomment.html', N'待评论商品', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_complaint', 2, 'me_complaint.html', N'投诉建议', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_ask', 2, 'me_ask.html', N'我的咨询', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_email', 2, 'me_email.html', N'修改邮箱', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_edituserinfo', 2, 'me_edituserinfo.html', N'修改资料', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_point', 2, 'me_point.html', N'我的积分', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_delivery', 2, 'me_delivery.html', N'收货地址', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_orderlist', 2, 'me_orderlist.html', N'我的订单', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('me_orderdetail', 2, 'me_orderdetail.html', N'订单详情', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('product_content', 1, 'product_content.html', N'商品详情', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('productlist', 1, 'productlist.html', N'商品列表', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('productallclass', 1, 'productallclass.html', N'全部分类', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('productclass', 1, 'productclass.html', N'商品分类', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('productsearch', 1, 'productsearch.html', N'商品搜索', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('productbrandlist', 1, 'productbrandlist.html', N'品牌列表', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_comment', 1, 'pro_comment.html', N'商品评论', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_asklist', 1, 'pro_asklist.html', N'商品咨询', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_replylist', 1, 'pro_replylist.html', N'咨询回复', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_proindex', 1, 'pro_proindex.html', N'目录索取', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_proindex_album', 1, 'pro_proindex_album.html', N'目录画册', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('pro_proindex_photo', 1, 'pro_proindex_photo.html', N'画册图片', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('Integral', 1, 'integral.html', N'积分商品', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('product_auction_agreement', 1, 'product_auction_agreement.html', N'拍卖商品', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('product_groupbuy_content', 1, 'product_groupbuy_content.html', N'商品团购', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('ShoppingCart', 3, 'shoppingcart.html', N'购物车', 1);
INSERT INTO [mx_mouldinfo] ([Name], [MouldType], [WebPagePath], [Description], [Stat]) VALUES ('ShoppingForm', 3, 'shoppingform.html', N'一页结算', 1);
/* mx_memberrank: the default member rank (UserGroup 1); Discount is a percent */
INSERT INTO [mx_memberrank] ([Name], [Discount], [Priority]) VALUES (N'普通会员', 100, 1);
/* mx_deliver: delivery methods (order/OrderShip.aspx) */
INSERT INTO [mx_deliver] ([name], [description], [inceptprice], [sort], [isused]) VALUES (N'普通快递', N'3-5天送达', 10, 1, 1);
INSERT INTO [mx_deliver] ([name], [description], [inceptprice], [sort], [isused]) VALUES (N'EMS', N'2-3天送达', 20, 2, 1);
/* mx_terracemanage: payment methods (order/OrderPayment.aspx); Tmgarden 1 online, 2 offline with the bank details in Tmseller, Tmkey, Tmaccount */
INSERT INTO [mx_terracemanage] ([Tmname], [Tmgarden], [Tmaccount], [Tmkey], [Tmseller], [Tmexpenses], [Tmputoutid], [Tmputouttypeid], [Tmsetup], [Tmtaxis]) VALUES (N'支付宝', '1', '', '', '', N'在线支付', 1, 0, 1, 1);
INSERT INTO [mx_terracemanage] ([Tmname], [Tmgarden], [Tmaccount], [Tmkey], [Tmseller], [Tmexpenses], [Tmputoutid], [Tmputouttypeid], [Tmsetup], [Tmtaxis]) VALUES (N'银行汇款', '2', N'QuameLor', '6222000000000000000', N'中国工商银行', N'汇款后请联系客服确认。', 1, 0, 1, 2);
/* mx_emailtemplate: ids as the code asks for them: 1 order cancelled, 3 password recovery, 5 offer mail, 7 order placed; 2, 4, 6 keep the ids in place and are off */
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'订单取消通知', '', N'订单被设为无效时发送', 1, N'尊敬的{#用户账号}：您的订单{#订单号}已被取消，如有疑问请联系客服。');
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'付款确认通知', '', N'未启用', 0, N'尊敬的{#用户账号}：您的订单{#订单号}已确认付款。');
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'密码找回', '', N'找回密码时发送', 1, N'尊敬的用户{#平台用户账号}：请打开以下地址设置新密码：{#平台密码修改链接地址}');
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'注册成功通知', '', N'未启用', 0, N'欢迎您注册成为本站会员。');
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'特惠订阅', '', N'发给订阅特惠信息的邮箱', 1, N'本站最新特惠商品已经上架，欢迎选购。');
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'发货通知', '', N'未启用', 0, N'尊敬的{#用户账号}：您的订单{#订单号}已发货。');
INSERT INTO [mx_emailtemplate] ([name], [path], [remark], [state], [emailcontent]) VALUES (N'订单提交通知', '', N'会员下单后发送', 1, N'尊敬的{用户帐号}：您的订单{订单号}已提交成功，我们会尽快为您处理。');
/* mx_mailsetting: the mail server of admin/order/order_bank_pay.aspx (its code fixes port 587 and SSL) */
INSERT INTO [mx_mailsetting] ([SmtpServerIP], [MailId], [MailPassword]) VALUES ('127.0.0.1', 'shop@quamelor.local', '');
/* mx_bankinfo: bank types offered by admin/systeminfo/bank_edit.aspx (it needs at least one) */
INSERT INTO [mx_bankinfo] ([bankname], [banklogo], [adddate], [adminid], [sort], [state]) VALUES (N'中国工商银行', '', getdate(), 'admin', 1, 1);
INSERT INTO [mx_bankinfo] ([bankname], [banklogo], [adddate], [adminid], [sort], [state]) VALUES (N'中国建设银行', '', getdate(), 'admin', 2, 1);
/* mx_provinces: a few areas (parentid 0 = province) */
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'北京', 0, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'上海', 0, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'广东省', 0, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'北京市', 1, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'上海市', 2, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'广州市', 3, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'东城区', 4, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'朝阳区', 4, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'浦东新区', 5, 1, 0);
INSERT INTO [mx_provinces] ([CityName], [parentid], [isuse], [sort]) VALUES (N'天河区', 6, 1, 0);
/* mx_productunit: units for the product pages */
INSERT INTO [mx_productunit] ([name], [sort]) VALUES (N'件', 1);
INSERT INTO [mx_productunit] ([name], [sort]) VALUES (N'双', 2);
/* end */
