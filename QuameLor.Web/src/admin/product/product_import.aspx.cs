/*
 * Imports products from an uploaded Excel workbook. The click handler first saves the posted file
 * under a random name in the page's "file" folder. It then reads every row of Sheet1 through an
 * OLE DB connection into a DataSet and checks each row's required text and numeric columns. For
 * each row that passes, it creates the product unit if that unit is missing and adds one product
 * record. A row that fails a check is skipped and described in an accumulated message, while the
 * valid rows around it are still imported. The saved file is deleted in a finally block, and the
 * page then reports the total row count and how many products were added.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using System.Data.OleDb;

namespace QuameLor.Web.admin.product
{
    public partial class product_import : System.Web.UI.Page
    {
        /// <summary>
        /// Nothing happens on load; all the work is done in the save button's click handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
                         
        }

       /// <summary>
       /// 导入商品
       /// </summary>
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // An empty upload (content length zero) is rejected before anything is written to
            // disk.
            if (fuExcecl.PostedFile.ContentLength == 0)
            {
                ltlMsg.Text = "请导入您要上传的Excel文件!";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
            else
            {
                // A fresh GUID name keeps two uploads from overwriting each other in the shared
                // folder. The same name is used later to build the connection string and to delete
                // the file.
                string filename = Guid.NewGuid().ToString()+".xls";
                // IndexCount holds the sheet's row count, and Rows counts the products actually
                // added. For example, a sheet with 10 data rows and 3 rejected rows reports 10 in
                // total and 7 imported.
                int IndexCount = 0;
                // Collects one HTML line per rejected row, each ending in a br tag. The summary
                // message is appended after this text.
                string str = string.Empty;

                 int Rows=0;//记录上传成功条数

                // The accepted types are set just before the check below, so only these two
                // content types let the import proceed.
                fuExcecl.Accept = "application/octet-stream,application/vnd.ms-excel";

                try
                {
                    // Contains tests for a substring of the comma-joined list, so a content type
                    // equal to either entry passes. Any other type goes to the else branch, which
                    // returns without saving or reading anything.
                    if (fuExcecl.Accept.Contains(fuExcecl.PostedFile.ContentType))//判断你上传的 文件是否是excel文件
                    {
                        // The file has to be on disk because the OLE DB provider reads from a
                        // path. The finally block removes it on every exit path; in the
                        // rejected-type branch there is no file, and File.Delete does not throw
                        // for a missing file.
                        fuExcecl.PostedFile.SaveAs(Server.MapPath("file/") + filename);//第一步先保存，然后再读取出来进行添加操作    
                        
                        // With the Excel 8.0 extended properties, the provider treats the first
                        // sheet row as column headers by default. That is why the row lookups
                        // below use the Chinese header texts as column names.
                        string connstring = " Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source =" + Server.MapPath("file")+"/"+filename+";Extended Properties=Excel 8.0;";                 
                        OleDbConnection myconn = new OleDbConnection(connstring);                 
                        myconn.Open();                 
                        string sql = @"select * from [Sheet1$]";                 
                        // The adapter is given the connection string rather than myconn, so Fill
                        // opens and closes its own connection.
                        OleDbDataAdapter myCommand = new OleDbDataAdapter(sql, connstring);
                        DataSet myDataSet1 = new DataSet();//数据流
                         // The filled table is named "[Sheet1$]", brackets included. Every later
                         // lookup must use exactly that name.
                         myCommand.Fill(myDataSet1, "[Sheet1$]");                 
                        myconn.Close();
                        IndexCount = myDataSet1.Tables["[Sheet1$]"].Rows.Count;

                        // Each iteration either appends one error line and continues to the next
                        // row, or adds exactly one product and increments Rows.
                        for (int k = 0; k < IndexCount; k++)
                        {
                            string proName = string.Empty;//商品名称Name
                            string proNO = string.Empty;//商品编码
                            decimal proZL = 0;//重量Weight
                            int proKC = 0;//库存Stock
                            int proKCJX = 0;//库存预警下线Alarm
                            string proDW = string.Empty;//单位Unit 
                            string proSC = string.Empty;//生产商
                            string jj = string.Empty;//简介Synopsis
                            string Con = string.Empty;//详情Content

                            // These are fixed defaults: every imported product gets category "0",
                            // and yp ("0") becomes the unit when the unit cell is empty.
                            string cid = "0";//商品类别ID
                            int count = 0;//商品上架数量AuditCount
                            string yp = "0";

                            decimal m_price =0;
                            decimal p_price = 0;

                            proName = myDataSet1.Tables["[Sheet1$]"].Rows[k]["商品名称"].ToString();
                            if (proName.Trim() == string.Empty)
                            {
                                // k + 2 turns the zero-based data index into the sheet's row
                                // number. Row 1 holds the headers, so the first data row (k = 0)
                                // is reported as row 2.
                                str = str + "第" + (k + 2) + "行的[商品名称]为空了，请修正后重新上传！<br/>";
                                continue;
                                
                            }

                            proNO = myDataSet1.Tables["[Sheet1$]"].Rows[k]["商品编码"].ToString();
                            if (proNO.Trim() == string.Empty)
                            {
                                str = str + "第" + (k + 2) + "行的[商品编码]为空了，请修正后重新上传！<br/>";
                                continue;
                                
                            }


                            // Each numeric cell is converted in its own try block. A non-numeric
                            // value, an empty cell (which reads as an empty string) or an overflow
                            // records the row and column and skips to the next row. A product is
                            // therefore added only if all six conversions succeed, in the order
                            // shop price, market price, weight, stock, alarm level, listed count.
                            try
                            {
                                m_price = Convert.ToDecimal(myDataSet1.Tables["[Sheet1$]"].Rows[k]["商城价"].ToString());
                                
                            }
                            catch
                            {
                                str = str + "第" + (k + 2) + "行的[商城价]不是数字，请修正后重新上传！<br/>";
                                continue;
                            }

                            try
                            {
                                p_price = Convert.ToDecimal(myDataSet1.Tables["[Sheet1$]"].Rows[k]["市场参考价"].ToString());

                            }
                            catch
                            {
                                str = str + "第" + (k + 2) + "行的[市场参考价]不是数字，请修正后重新上传！<br/>";
                                continue;
                            }


                            try
                            {
                                proZL = Convert.ToDecimal(myDataSet1.Tables["[Sheet1$]"].Rows[k]["重量(Kg)"].ToString());
                            }
                            catch 
                            { 
                                str=str+"第"+(k+2)+"行的[重量]不是数字，请修正后重新上传！<br/>";
                                continue;
                            }

                            try
                            {
                                proKC = Convert.ToInt32(myDataSet1.Tables["[Sheet1$]"].Rows[k]["库存数量"].ToString());
                            }
                            catch 
                            { 
                                str=str+"第"+(k+2)+"行的[库存数量]不是数字，请修正后重新上传！<br/>";
                                continue;
                            }

                            try
                            {
                                proKCJX = Convert.ToInt32(myDataSet1.Tables["[Sheet1$]"].Rows[k]["库存报警下限"].ToString());
                            }
                            catch 
                            { 
                                str=str+"第"+(k+2)+"行的[库存报警下限]不是数字，请修正后重新上传！<br/>";
                                continue;
                            }

                            try
                            {
                                count = Convert.ToInt32(myDataSet1.Tables["[Sheet1$]"].Rows[k]["上架数量"].ToString());
                            }
                            catch
                            {
                                str = str + "第" + (k + 2) + "行的[上架数量]不是数字，请修正后重新上传！<br/>";
                                continue;
                            }

                            //单位
                            proDW = myDataSet1.Tables["[Sheet1$]"].Rows[k]["单位"].ToString().Trim();
                            //生产商
                            proSC = myDataSet1.Tables["[Sheet1$]"].Rows[k]["生产商"].ToString();
                            jj=myDataSet1.Tables["[Sheet1$]"].Rows[k]["商品简介"].ToString();
                            Con=myDataSet1.Tables["[Sheet1$]"].Rows[k]["商品介绍"].ToString();


                            // New business-layer and model objects are created for every row, so
                            // no values carry over from the previous product.
                            QuameLor.BLL.Product.ProductInfo productInfo = new QuameLor.BLL.Product.ProductInfo();
                            QuameLor.Model.Product.ProductInfo productInfoModel = new QuameLor.Model.Product.ProductInfo();
                            QuameLor.BLL.Product.ProductUnit pu = new QuameLor.BLL.Product.ProductUnit();
                            QuameLor.Model.Product.ProductUnit pum = new QuameLor.Model.Product.ProductUnit();
                            //单位检查
                           
                            if (proDW != string.Empty)
                            {
                                //是否存在
                                if (pu.ExistName(proDW) == false)
                                {
                                    // A non-empty unit that ExistName does not report is added
                                    // with sort order 0 before the product is saved. The check
                                    // runs again for every row.
                                    pum.Name = proDW;
                                    pum.Sort = 0;
                                    pu.Add(pum);
                                }
                            }


                            //商品基本信息
                            productInfoModel.pro_Property = string.Empty;
                            // Brand, model, keywords, images and similar fields have no sheet
                            // columns, so they get fixed empty or zero values.
                            productInfoModel.pro_CID = cid;
                            productInfoModel.pro_BrandID = 0;
                            productInfoModel.pro_Name = proName;
                            productInfoModel.pro_Model = string.Empty;
                            productInfoModel.pro_NO = proNO;
                            productInfoModel.pro_KeyWord = string.Empty;
                            // Shop price and market price come from the two price columns and are
                            // not compared with each other.
                            productInfoModel.pro_ShopPrice = m_price;
                            productInfoModel.pro_MarketPrice = p_price;
                            productInfoModel.pro_RatingDiscount = string.Empty;
                            productInfoModel.pro_MetaDescription = string.Empty;
                            productInfoModel.pro_EPoints = 0;
                            productInfoModel.pro_DonateIntegral = 0;
                            productInfoModel.pro_Original = string.Empty;
                            productInfoModel.pro_Images = string.Empty;
                            productInfoModel.pro_Thumbnail = string.Empty;
                            productInfoModel.pro_Synopsis = jj;
                            productInfoModel.pro_Content =Con;
                            productInfoModel.pro_MetaKeywords = proName;
                            // The product name replaces the empty meta description set a few lines
                            // above, and also fills the meta keywords and meta title.
                            productInfoModel.pro_MetaDescription = proName;
                            productInfoModel.pro_MetaTitle = proName;
                            productInfoModel.pro_Weight = proZL;
                            productInfoModel.pro_WeightUnit = 1;
                            productInfoModel.pro_Stock = proKC;
                            // Falls back to yp ("0") when the unit cell was blank after trimming.
                            productInfoModel.pro_Unit = proDW != string.Empty ? proDW : yp;
                            productInfoModel.pro_Alarm = proKCJX;
                            productInfoModel.pro_AuditCount = count;
                            productInfoModel.pro_Audit = 0;
                            // pro_State and pro_Designation are fixed pipe-separated strings,
                            // written unchanged for every imported product.
                            productInfoModel.pro_State = "0|0|0|0|0|0|";
                            
                            productInfoModel.pro_Designation = "1|0|0|0|0|";
                            productInfoModel.pro_RelatingArtID = "0";
                            productInfoModel.pro_RelatingproID = "0";
                            // The create, update, auto-up and auto-down times all take the current
                            // time, and pro_IsAuto is 0.
                            productInfoModel.pro_CreateTime = DateTime.Now;
                            productInfoModel.pro_UpdateTime = DateTime.Now;
                            productInfoModel.pro_OnClicks = 0;
                            productInfoModel.pro_IsAllowComment = 1;
                            productInfoModel.pro_SaleNum = 0;
                            productInfoModel.pro_CostPrice = 0;
                            productInfoModel.pro_AutoUp = DateTime.Now;
                            productInfoModel.pro_AutoDown = DateTime.Now;
                            productInfoModel.pro_IsAuto = 0;
                            productInfoModel.pro_SaleType = 1;
                            productInfoModel.pro_IntegralPrice = 0;
                            productInfoModel.pro_Area = "0";
                            productInfoModel.pro_PutoutID = 0;
                            productInfoModel.pro_PutoutType = 0;
                            // An exception thrown by Add leaves the loop through the outer catch.
                            // Products already added stay added, and the summary message is not
                            // shown.
                            productInfo.Add(productInfoModel);

                            // Counted only after Add returns, so the summary reflects rows
                            // actually passed to Add.
                            Rows++;//成功


                        }
                        
                    }
                    else
                    {
                        ltlMsg.Text = "你选择的文件不是Excel!或者版本过低!";
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Rethrowing sends the error on to the page's error handling. The finally
                    // block still deletes the uploaded file first.
                    throw ex;
                }
                finally
                {
                    // Runs on success, on a rejected type and on an exception, so no uploaded
                    // workbook stays in the folder.
                    System.IO.File.Delete(Server.MapPath("file/") + filename);
                }

                // The per-row errors come first, followed by the total row count and the success
                // count.
                ltlMsg.Text =str+ "一共" + IndexCount + "条数据，导入成功" + Rows.ToString() + "条";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }

         }
        
    }
}
