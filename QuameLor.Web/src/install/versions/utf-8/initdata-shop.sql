/* QuameLor initdata-shop: demo shop data, run when "install demo data" is chosen */
/* mx_productclass: cid 1, 2 top classes (parentpath '0'), cid 3, 4 their children (parentpath '0,<father>') */
INSERT INTO [mx_productclass] ([fatherid], [name], [parentpath], [sort], [isImplement], [isrecommend], [nowPrice], [orPrice], [points]) VALUES (0, N'服装', '0', 1, 1, 1, 0, 0, 0);
INSERT INTO [mx_productclass] ([fatherid], [name], [parentpath], [sort], [isImplement], [isrecommend], [nowPrice], [orPrice], [points]) VALUES (0, N'鞋包', '0', 2, 1, 1, 0, 0, 0);
INSERT INTO [mx_productclass] ([fatherid], [name], [parentpath], [sort], [isImplement], [isrecommend], [nowPrice], [orPrice], [points]) VALUES (1, N'T恤', '0,1', 1, 1, 0, 0, 0, 0);
INSERT INTO [mx_productclass] ([fatherid], [name], [parentpath], [sort], [isImplement], [isrecommend], [nowPrice], [orPrice], [points]) VALUES (2, N'运动鞋', '0,2', 1, 1, 0, 0, 0, 0);
/* mx_productbrand: on the products' classes (T恤, 运动鞋) */
INSERT INTO [mx_productbrand] ([cid], [name], [description], [attirbute], [image], [isrecommend], [sort]) VALUES ('3', N'QuameLor', N'QuameLor 自有品牌服装。', '', '', 1, 1);
INSERT INTO [mx_productbrand] ([cid], [name], [description], [attirbute], [image], [isrecommend], [sort]) VALUES ('4', N'Lor Sport', N'运动鞋包品牌。', '', '', 1, 2);
/* mx_product: pro_State flags are recommend, hot, special, activity, latest, home */
INSERT INTO [mx_product] ([pro_Property], [cid], [pro_BrandID], [pro_Name], [pro_Model], [pro_NO], [pro_KeyWord], [pro_ShopPrice], [pro_MarketPrice], [pro_Synopsis], [pro_Content], [pro_MetaKeywords], [pro_MetaDescription], [pro_MetaTitle], [pro_Stock], [pro_Unit], [pro_AuditCount], [pro_Audit], [pro_State], [pro_IsAllowComment], [pro_CostPrice], [pro_color], [pro_size]) VALUES ('', '3', 1, N'纯棉圆领T恤', 'T-001', 'MX0001', N'T恤,纯棉', 59, 99, N'舒适透气的纯棉圆领T恤。', N'<p>100%纯棉，圆领短袖。</p>', N'T恤', N'纯棉圆领T恤', N'纯棉圆领T恤', 100, N'件', 100, 1, '1|1|0|0|1|1|', 1, 30, N'白色', 'S,M,L');
INSERT INTO [mx_product] ([pro_Property], [cid], [pro_BrandID], [pro_Name], [pro_Model], [pro_NO], [pro_KeyWord], [pro_ShopPrice], [pro_MarketPrice], [pro_Synopsis], [pro_Content], [pro_MetaKeywords], [pro_MetaDescription], [pro_MetaTitle], [pro_Stock], [pro_Unit], [pro_AuditCount], [pro_Audit], [pro_State], [pro_IsAllowComment], [pro_CostPrice], [pro_color], [pro_size]) VALUES ('', '3', 1, N'条纹V领T恤', 'T-002', 'MX0002', N'T恤,条纹', 79, 129, N'经典条纹V领T恤。', N'<p>条纹设计，V领短袖。</p>', N'T恤', N'条纹V领T恤', N'条纹V领T恤', 80, N'件', 80, 1, '0|1|0|0|1|1|', 1, 40, N'蓝色', 'M,L,XL');
INSERT INTO [mx_product] ([pro_Property], [cid], [pro_BrandID], [pro_Name], [pro_Model], [pro_NO], [pro_KeyWord], [pro_ShopPrice], [pro_MarketPrice], [pro_Synopsis], [pro_Content], [pro_MetaKeywords], [pro_MetaDescription], [pro_MetaTitle], [pro_Stock], [pro_Unit], [pro_AuditCount], [pro_Audit], [pro_State], [pro_IsAllowComment], [pro_CostPrice], [pro_color], [pro_size]) VALUES ('', '4', 2, N'轻便跑步鞋', 'S-001', 'MX0003', N'跑步鞋,运动鞋', 199, 299, N'轻便透气的跑步鞋。', N'<p>网面鞋身，减震鞋底。</p>', N'运动鞋', N'轻便跑步鞋', N'轻便跑步鞋', 50, N'双', 50, 1, '1|0|1|0|1|1|', 1, 100, N'黑色', '40,41,42');
/* mx_articlechannel: Id '001' is a top channel (3 characters per level) */
INSERT INTO [mx_articlechannel] ([Id], [Name], [Class_Depth], [Description], [sort], [state]) VALUES ('001', N'商城公告', 1, N'商城的最新公告', 1, 1);
/* mx_article */
INSERT INTO [mx_article] ([Channel], [Title], [SubTitle], [KeyWord], [CopyFrom], [Author], [Users], [Editor], [Hits], [Introduction], [CreateTime], [UpdateTime], [IsTop], [IsElite], [IsPic], [IsPageType], [State], [Area]) VALUES ('001', N'QuameLor网上商城开业了', N'', N'开业,公告', N'本站', N'admin', N'admin', N'admin', 0, N'<p>欢迎光临QuameLor网上商城，新品陆续上架。</p>', getdate(), getdate(), 1, 1, 0, 0, 1, N'');
/* shop front (home, product page, lookbook, points): product 1's album, property, wash types, suit sizes, related article and product, a question, a home review and a gift package; product 3 gives points */
INSERT INTO [mx_productalbum] ([productid], [descriptoin], [originaladdress], [thumbnailaddress]) VALUES (1, N'正面', '/product/original/t001-1.jpg', '/product/list/t001-1.jpg');
INSERT INTO [mx_productalbum] ([productid], [descriptoin], [originaladdress], [thumbnailaddress]) VALUES (1, N'背面', '/product/original/t001-2.jpg', '/product/list/t001-2.jpg');
INSERT INTO [mx_productproperty] ([cid], [filed], [datavalue], [type], [isrequire], [sort], [state]) VALUES ('1', N'面料', N'纯棉', 1, 0, 1, 1);
INSERT INTO [mx_washtype] ([name], [iconpath], [remark], [sort], [state]) VALUES (N'可机洗', '', '', 1, '1');
INSERT INTO [mx_washtype] ([name], [iconpath], [remark], [sort], [state]) VALUES (N'不可漂白', '', '', 2, '1');
INSERT INTO [mx_prosizeproperty] ([cid], [name], [state], [sort]) VALUES (1, N'S/165', 1, 1);
INSERT INTO [mx_prosizeproperty] ([cid], [name], [state], [sort]) VALUES (1, N'M/170', 1, 2);
INSERT INTO [mx_prosizeproperty] ([cid], [name], [state], [sort]) VALUES (1, N'L/175', 1, 3);
UPDATE [mx_product] SET [pro_Property] = '1,纯棉|', [pro_washtype] = '1,2', [pro_RelatingArtID] = '1', [pro_RelatingproID] = '2' WHERE [pro_ID] = 1;
UPDATE [mx_product] SET [pro_SaleType] = 1, [pro_DonateIntegral] = 20 WHERE [pro_ID] = 3;
INSERT INTO [mx_productask] ([ProId], [uId], [userId], [Title], [Body], [CreateDate], [replyCount], [State]) VALUES (1, 0, N'游客', N'会缩水吗？', N'纯棉的会不会缩水？', getdate(), 0, 1);
INSERT INTO [mx_procomment] ([pid], [uid], [userid], [compex], [outward], [cosy], [aboutsize], [title], [body], [createdate], [isindex], [state]) VALUES (1, 0, N'游客', 5, 5, 5, 3, N'很舒服', N'面料柔软，尺码标准。', getdate(), 1, 1);
INSERT INTO [mx_giftpackage] ([GiftName], [Groupid], [GiftPrice], [Price], [Type], [State], [Sort], [Notes]) VALUES (N'T恤两件套', '1,2', 120, 138, 1, 1, 1, N'');
/* pictures as the admin pages store them: a product's (and its album's) under the upload folder, as SysParameter.PicHttp + path shows them, with the sample picture that product_edit gives a product without one; the others under the site, as sp.DummyPaht + path */
UPDATE [mx_product] SET [pro_Original] = '/product/original/sample.jpg', [pro_Images] = '/product/original/sample.jpg', [pro_Thumbnail] = '/product/original/sample.jpg';
/* mx_indexAds, mx_proindexalbum, mx_productindexphoto: the home banner and the lookbook */
INSERT INTO [mx_indexAds] ([Name], [picUrl], [linkUrl], [Sort], [State]) VALUES (N'新品上市', 'uploadfiles/ads/banner1.jpg', '/product/productclass.aspx?q_proId=1', 1, 1);
INSERT INTO [mx_proindexalbum] ([albumname], [firstpic], [sort], [state]) VALUES (N'春夏新品目录', 'uploadfiles/album/cover1.jpg', 1, 1);
INSERT INTO [mx_productindexphoto] ([albumId], [picurl], [picurl2], [linkurl], [name], [sort], [state]) VALUES (1, 'uploadfiles/album/p1.jpg', '', '/uploadfiles/album/p1-big.jpg', N'第1页', 1, 1);
INSERT INTO [mx_productindexphoto] ([albumId], [picurl], [picurl2], [linkurl], [name], [sort], [state]) VALUES (1, 'uploadfiles/album/p2.jpg', '', '/uploadfiles/album/p2-big.jpg', N'第2页', 2, 1);
/* cart (product/shoppingcart.aspx): pro_isInvocation 1 keeps a product's own price in the cart, 0 takes its class's nowPrice */
UPDATE [mx_product] SET [pro_isInvocation] = 1;
/* end */
