/*
 * Prepares product pictures and uploads them. Img_up_MoGuJie chooses an upload route from the form
 * of a picture's address and reads the hosted URL out of the reply. uploadimg sends an image
 * address to the marketplace image API; when that fails to produce a URL, it re-renders the
 * picture through image_upload and retries with the address that upload returns. image_upload
 * loads a remote or local picture, drops tiny ones, fits it to a fixed canvas padded with a filler
 * bitmap, and posts it as a URL-encoded base64 data URI. Small drawing helpers scale, stack, join
 * and crop images for that fitting, and a quality search shrinks oversized JPEGs.
 */
using System;
using LitJson;
using LannoVik.Model;
using LannoVik.common;
using LannoVik.Model.MoGuJie;
using System.Web.Security;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Data;

namespace LannoVik.common
{
    public class MoGuJieHelper : Helper
    {


        /// <summary>
        /// Shape of the reply from the picture-hosting endpoint that image_upload posts to: state
        /// "1" marks success, and thumblink holds the hosted path that uploadimg appends to its
        /// host prefix.
        /// </summary>
        public class ImageModel
        {
            public string state { get; set; }
            public string thumblink { get; set; }
        }

        //蘑菇街图片上传
        public static string Img_up_MoGuJie(string imgUrl, string imgName, int type)
        {
            string photo_url = "";
            // Every "../" is removed before the address is classified, so "../img/a.jpg" becomes
            // "img/a.jpg".
            imgUrl = imgUrl.Replace("../", "");

            // Because || short-circuits, Substring(0, 2) runs only when neither scheme appears; in
            // that case the address needs at least two characters, or Substring throws outside any
            // try and the exception reaches the caller.
            if ((imgUrl.Contains("http:") || imgUrl.Contains("https:")) || imgUrl.Substring(0, 2) == "//")
            {
                try
                {
                    string result = "";
                    if (imgUrl.Contains("webp"))
                    {
                        // Replace changes every "webp" in the address, not just the extension, so
                        // "a.webp" is sent as "a.jpg".
                        result = UpLoadPicture_Webp(imgUrl.Replace("webp", "jpg"), imgName, type);
                    }
                    else
                    {
                        result = UpLoadPic_MoGujIe(imgUrl, imgName, type);
                    }
                    if (!result.Contains("\"success\":false"))
                    {
                        // When the first reply carries this access_token text, the picture is sent
                        // again through UpLoadPicture_Uri_Caijian_MoGuJie, and that second reply
                        // is parsed instead.
                        if (result.Contains("不合法的access_token"))
                        {
                            string result1 = UpLoadPicture_Uri_Caijian_MoGuJie(imgUrl, imgName, type);
                            LannoVik.Model.MoGuJie.BaseImgModel baseimgmodel = JsonConvert
                            .DeserializeObject<LannoVik.Model.MoGuJie.BaseImgModel>(result1);
                            // A reply whose result is missing throws here, and the catch turns
                            // that into an empty string.
                            photo_url = baseimgmodel.result.data;
                        }
                        else
                        {
                            LannoVik.Model.MoGuJie.BaseImgModel baseimgmodel = JsonConvert
                            .DeserializeObject<LannoVik.Model.MoGuJie.BaseImgModel>(result);
                            photo_url = baseimgmodel.result.data;
                        }
                    }
                    return photo_url;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else if (!imgUrl.Contains("http:") && !imgUrl.Contains("https:") && imgUrl.Substring(0, 2) == "//")
            {
                imgUrl = "https:" + imgUrl;
                try
                {
                    string result1 = UpLoadPicture_Uri_Caijian_MoGuJie(imgUrl, imgName, type);
                    if (!result1.Contains("\"success\":false"))
                    {
                        JsonData jsonObject;
                        if (result1.Contains("access_token无效"))
                        {
                            string result2 = UpLoadPicture_Uri_Caijian_MoGuJie(imgUrl, imgName, type);
                            // Replies in this branch are read with LitJson, which takes the whole
                            // result node as text instead of result.data.
                            jsonObject = JsonMapper.ToObject(result2);
                            photo_url = jsonObject["result"].ToString();
                        }
                        else
                        {
                            jsonObject = JsonMapper.ToObject(result1);
                            photo_url = jsonObject["result"].ToString();
                        }
                    }
                    return photo_url;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    // Addresses without a scheme go to UpLoadPicture_MoGuJie, which is not given
                    // imgName.
                    string result = UpLoadPicture_MoGuJie(imgUrl, type);
                    if (!result.Contains("\"success\":false"))
                    {
                        if (result.Contains("access_token无效"))
                        {
                            string result1 = UpLoadPicture_Uri_Caijian_MoGuJie(imgUrl, imgName, type);
                            LannoVik.Model.MoGuJie.BaseImgModel baseimgmodel = JsonConvert
                            .DeserializeObject<LannoVik.Model.MoGuJie.BaseImgModel>(result1);
                            photo_url = baseimgmodel.result.data;
                        }
                        else
                        {
                            LannoVik.Model.MoGuJie.BaseImgModel baseimgmodel = JsonConvert
                            .DeserializeObject<LannoVik.Model.MoGuJie.BaseImgModel>(result);
                            photo_url = baseimgmodel.result.data;
                        }
                    }
                    return photo_url;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the hosted URL on success, a rule message when the format or size check fails,
        /// an empty string when the reply contains "error" or yields no usable URL, or the
        /// exception text; any text from the first '|' onward is dropped from the address.
        /// </summary>
        public static string uploadimg(string imageurl, string shop_id)
        {
            string img = "";
            try
            {
                string sign;
                string url = "https://partner.shopeemobile.com/api/v1/image/upload";
                string imgurl = "";
                if (imageurl.Contains("http:") || imageurl.Contains("https:"))
                {
                    if (imageurl.Contains("|"))
                    {
                        imgurl = imageurl.Split('|')[0];
                    }
                    else
                    {
                        imgurl = imageurl;
                    }
                    string lxs = imgurl.Substring(imgurl.LastIndexOf('.') + 1, imgurl.Length - imgurl.LastIndexOf('.') - 1).ToLower();
                    // If the size request fails or times out, img_size stays "0", and the picture
                    // is sent as one whose size is not known.
                    string img_size = "0";
                    GetPhotoInfo(imgurl, ref img_size);
                    // img_size is in whole KB, so up to 2048 passes, which means files up to
                    // 2,098,175 bytes.
                    if (Convert.ToInt32(img_size) <= 2048)
                    {
                        if (lxs == "png" || lxs == "jpg" || lxs == "jpeg")
                        {
                            string timestamp = Helper.GetTimeStamp();
                            // The body lists this one image, and the signed text is the address, a
                            // '|' and then the body, signed with the Key setting; the timestamp is
                            // part of the signed text, so the body must not change after signing.
                            string body = "{\"partner_id\":" + Helper.GetValue("PartnerID") + ",\"shopid\":" + shop_id + ",\"timestamp\":" + timestamp + ",\"images\":[\"" + imgurl + "\"]}";
                            string parameter = url + "|" + body;
                            string secret = Helper.GetValue("Key");
                            sign = sha256_HMAC(parameter, secret);

                            String result = HttpHelper.post_shopee(url, sign, body);
                            // Any "error" text anywhere in the reply skips parsing and leaves img
                            // empty.
                            if (!result.Contains("error"))
                            {
                                shopeeimginfo.Rootobject shopinfo = JsonConvert
                               .DeserializeObject<shopeeimginfo.Rootobject>(result);
                                if (shopinfo != null)
                                {
                                    // Only the first returned image is read. An empty
                                    // shopee_image_url triggers the fallback: image_upload redraws
                                    // the picture to 1024x1024, and uploadimg calls itself with
                                    // the hosted copy's address.
                                    if (!string.IsNullOrEmpty(shopinfo.images[0].shopee_image_url))
                                    {
                                        img = shopinfo.images[0].shopee_image_url;
                                    }
                                    else
                                    {
                                        string saveimg = image_upload(imgurl, 1024, 1024, 0, 1);
                                        img = uploadimg("http://img.shop-tools.example" + saveimg, shop_id);
                                        return img;
                                    }
                                }

                            }
                        }
                        else
                        {
                            img = "仅支持png，jpg，jpeg格式的图片！";
                        }
                    }
                    else
                    {
                        img = "图片最大为2MB";
                    }
                }
                else
                {
                    // Input without a scheme is treated as a local path: it is redrawn and
                    // uploaded by image_upload, and the call repeats with the hosted address,
                    // which then takes the http branch.
                    imgurl = imageurl.Split('|')[0];
                    string saveimg = image_upload(imgurl, 1024, 1024, 0, 1);
                    img = uploadimg("http://mall.shop-tools.example/goodsmall" + saveimg, shop_id);
                    return img;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;

            }
            return img;
        }
        /// <summary>
        /// Evaluated once, when the class is first used, from the working directory at that moment;
        /// resizeImage reloads the bitmap from this path for every filler strip, so a missing file
        /// makes resizing throw.
        /// </summary>
        public static string butu_imgPath = Directory.GetCurrentDirectory() + "\\ChunBaiTu.bmp";
        /// <summary>
        /// 图片补图方法
        /// </summary>
        /// <param name="imgUrl">原图的URL</param>
        /// <param name="width">图片的长</param>
        /// <param name="height">图片的宽</param>
        public static string image_upload(string imgUrl, int width, int height, int type, int img_type)
        {
            // Returns the hosted path from the upload endpoint, the filter message for pictures
            // under 50 px wide or high, or an empty string when the download, the drawing or the
            // upload throws, or when the reply state is not "1".
            string img = "";
            try
            {
                System.Drawing.Image resizedImage = null;
                // Every "webp" becomes "jpg", as in Img_up_MoGuJie, so "a.webp" is fetched as
                // "a.jpg".
                imgUrl = imgUrl.Replace("webp", "jpg");
                if (imgUrl.Contains("http:") || imgUrl.Contains("https:"))
                {
                    System.Net.HttpWebRequest webRequest = (HttpWebRequest)System.Net.WebRequest.Create(HttpHelper.SiteUrl(imgUrl));
                    MemoryStream responseStream = new MemoryStream();
                    using (System.Net.WebResponse webResponse = webRequest.GetResponse())
                    using (System.IO.Stream netStream = webResponse.GetResponseStream())
                    {
                        netStream.CopyTo(responseStream);
                    }
                    // CopyTo leaves the position at the end, so the buffer is rewound before
                    // Image.FromStream reads it; the stream stays open, as GDI+ needs it for the
                    // image's lifetime.
                    responseStream.Position = 0;
                    resizedImage = System.Drawing.Image.FromStream(responseStream);
                    // A picture is dropped when either side is under 50 px; Width == 0 is already
                    // covered by the < 50 test.
                    if (resizedImage.Width == 0 || resizedImage.Width < 50 || resizedImage.Height < 50)
                    {
                        return "已过滤掉";
                    }
                    // Remote pictures are only fitted by resizeImage; the 1024x1024 thumbnail and
                    // the size check below apply to local files only.
                    resizedImage = resizeImage(resizedImage, new System.Drawing.Size(width, height), img_type);

                }
                else
                {
                    if (File.Exists(imgUrl))
                    {
                        resizedImage = System.Drawing.Image.FromFile(imgUrl);
                        if (resizedImage.Width == 0 || resizedImage.Width < 50 || resizedImage.Height < 50)
                        {
                            return "已过滤掉";
                        }
                        resizedImage = resizeImage(resizedImage, new System.Drawing.Size(width, height), img_type);
                        Bitmap bt = new Bitmap(resizedImage);
                        // GetImageThumb stretches the fitted picture over a fixed 1024x1024 canvas
                        // whatever width and height were requested.
                        Bitmap thumbnail = GetImageThumb(bt, new Size(1024, 1024));

                        System.Drawing.Image img1 = thumbnail;
                        MemoryStream ms = new MemoryStream();
                        img1.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                        // 2 * 1024 * 1024 bytes is 2 MB of JPEG; above that, Zip_Kb_down2 searches
                        // for a quality that lands near 99 KB.
                        if (ms.Length > 2 * 1024 * 1024)
                        {
                            MemoryStream msn = new MemoryStream();
                            msn = Zip_Kb_down2(img1, System.Drawing.Imaging.ImageFormat.Jpeg, 99, ms.Length);
                            resizedImage = System.Drawing.Image.FromStream(msn);
                        }
                        resizedImage = thumbnail;
                    }
                }
                string fileBase64 = "";

                MemoryStream m = new MemoryStream();
                fileBase64 = Helper.GetBase64FromImage(resizedImage);
                fileBase64 = "data:image/jpg;base64," + fileBase64;
                // Base64 text contains '+', '/' and '=', which a form body would misread, so the
                // data URI is URL-encoded before it is sent as the thumb field.
                string strEncode = HttpUtility.UrlEncode(fileBase64);
                string url = "http://mall.shop-tools.example/goodsmall/index.php/index/index/upfile";
                string param = "thumb=" + strEncode;
                string result = HttpHelper.HttpPost(url, param, "utf-8");
                ImageModel imgmodel = JsonConvert.DeserializeObject<ImageModel>(result);
                if (imgmodel.state == "1")
                {
                    img = imgmodel.thumblink;
                }
            }
            catch (Exception)
            {
                img = "";
            }
            return img;
        }

        /// <summary> 
        /// 取得指定长宽的图片 
        /// </summary> 
        /// <param name="mg">原始图片</param> 
        /// <param name="newSize">指定长宽</param> 
        public static Bitmap GetImageThumb(Bitmap mg, Size newSize)
        {
            // pWL and pHU come out 0 because newSize2 equals newSize, so toR covers the whole
            // canvas and the full source is stretched over it: a 2048x1024 bitmap drawn into
            // 1024x1024 is squeezed to half its width at full height.
            Bitmap backImg;
            double k = 0;
            double pWN = 0;
            double pHN = 0;
            int pHU = 0;
            int pWL = 0;
            if ((mg.Width / Convert.ToDouble(newSize.Width)) > (mg.Height / Convert.ToDouble(newSize.Height)))
                k = Convert.ToDouble(mg.Width) / Convert.ToDouble(newSize.Width);
            else
                k = Convert.ToDouble(mg.Height) / Convert.ToDouble(newSize.Height);
            pHN = (Math.Ceiling(mg.Height / k));
            pWN = (Math.Ceiling(mg.Width / k));
            Size newSize2 = new System.Drawing.Size(newSize.Width, newSize.Height);
            backImg = new Bitmap(newSize.Width, newSize.Height);
            pWL = (newSize.Width - newSize2.Width) / 2;
            pHU = (newSize.Height - newSize2.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(backImg);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            System.Drawing.Rectangle toR = new System.Drawing.Rectangle(pWL, pHU, newSize2.Width, newSize2.Height);
            g.DrawImage(mg, toR, 0, 0, mg.Width, mg.Height, GraphicsUnit.Pixel);
            return backImg;
        }

        public static MemoryStream Zip_Kb_down2(Image img, System.Drawing.Imaging.ImageFormat format, long targetLen, long srcLen)
        {
            // targetLen is in KB and srcLen in bytes, where 0 means measure by encoding once; when
            // the target is not smaller than the source, the image is simply re-encoded in format,
            // and otherwise a binary search on encoder quality runs.
            MemoryStream ms = new MemoryStream();
            if (srcLen == 0)
            {
                img.Save(ms, format);
                srcLen = ms.Length;
            }
            targetLen = targetLen * 1024; // Kb=>B

            if (targetLen >= srcLen)
            {
                ms.SetLength(0);
                ms.Position = 0;
                img.Save(ms, format);
                return ms;
            }

            long downLen = targetLen; //目标大小Byte
            long tempLen = 0; //临时文件保存大小
            EncoderParameters ep = new EncoderParameters(1);
            ImageCodecInfo ici = null;
            ImageCodecInfo[] icis = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo item in icis)
            {
                if (item.FormatID == format.Guid)
                {
                    ici = item;
                    break;
                }
            }

            long minvalue = tempLen;
            long maxvalue = 100;
            // The search starts at quality 50 within [0, 100]. downLen equals targetLen, so the
            // first exit needs an encoding of exactly targetLen bytes; otherwise the loop ends
            // when the bounds meet or the midpoint stops moving.
            long quality = (minvalue + maxvalue) / 2;
            while (true)
            {
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                ms.SetLength(0);
                ms.Position = 0;
                img.Save(ms, ici, ep);

                if (ms.Length >= downLen && ms.Length <= targetLen)
                {
                    break;
                }

                if (minvalue >= maxvalue)
                    break;

                // For 99 KB (101,376 bytes): if quality 50 gives 150,000 bytes, the maximum drops
                // to 50 and 25 is tried; if 25 gives 80,000, the minimum rises to 25 and 37 is
                // tried, and so on.
                if (ms.Length < downLen)
                    minvalue = quality;
                else
                    maxvalue = quality;

                long t = (minvalue + maxvalue) / 2;
                if (t == quality) break;

                quality = t;
            }

            // The stream holds the last encoding tried, which may be above or below the target,
            // and its position is at the end.
            return ms;



        }



        /// <summary>
        /// Stores the picture size in whole KB from the Content-Length header of a GET request with
        /// a 200 ms timeout; any failure leaves aSize as it was.
        /// </summary>
        private static void GetPhotoInfo(string aPhotoUrl, ref string aSize)
        {
            try
            {

                Uri uri = new Uri(HttpHelper.SiteUrl(aPhotoUrl));
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(uri);
                webrequest.Method = "GET";
                webrequest.Timeout = 200;
                webrequest.ContentType = "text/html;charset=utf-8";
                HttpWebResponse webResponse;

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                Stream st = webResponse.GetResponseStream();
                // A 1,500,000-byte picture gives 1464; an unknown length of -1 gives 0, because
                // integer division truncates toward zero.
                aSize = (webResponse.ContentLength / 1024).ToString();

                st.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the HMAC-SHA256 of the UTF-8 message keyed with the UTF-8 key as 64 lowercase
        /// hex characters (32 bytes, two digits each, so 0x0A becomes "0a"); if an exception
        /// occurs, its message text is returned instead.
        /// </summary>
        public static string sha256_HMAC(string message, string key)
        {
            try
            {
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                byte[] keyByte = encoding.GetBytes(key);
                byte[] messageBytes = encoding.GetBytes(message);
                using (HMACSHA256 hmacsha256 = new HMACSHA256(keyByte))
                {
                    byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hashmessage.Length; i++)
                    {
                        sb.Append(hashmessage[i].ToString("x2"));
                    }
                    string signstring = sb.ToString();
                    return signstring;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        /// Fits a picture to size. Height goes first, by scaling down or by padding with filler
        /// strips above and below; width comes next, by a centre crop or by padding left and right.
        /// Height is handled first so the side strips are built at the final height. With img_type
        /// 1 the result is re-encoded as JPEG.
        /// </summary>
        public static Image resizeImage(System.Drawing.Image imgToResize, Size size, int img_type)
        {
            //先判断高，如果高大于最高标准的高，那么把图片压缩到最高标准的高，同时变更宽(绘制图片压缩的部分完成)
            //如果高小于最高标准的高，那么补图
            if (imgToResize.Height > size.Height)
            {
                //如果图片大于标准的高度，那么压缩到标准的高度
                imgToResize = JingQueSuoFang(imgToResize, (size.Height * imgToResize.Width) / imgToResize.Height, size.Height);
            }
            else if (imgToResize.Height < size.Height)
            {
                //小于，那么补图，(补图的长宽要与图片的规格统一)
                int butu_height = (size.Height - imgToResize.Height) / 2 + 1;
                //现将补图补齐
                Image butu_img = JingQueSuoFang(System.Drawing.Image.FromFile(butu_imgPath), imgToResize.Width, butu_height);
                //先将补齐后的补图与原图上下合并

                imgToResize = ZongXiangHeBing(butu_img, imgToResize);
                // Each filler strip is (target − height) / 2 + 1 rows, so together they exceed the
                // gap by 1 or 2: a 500-row picture fitted to 1024 gets two 263-row strips, 1026
                // rows in all.
                imgToResize = ZongXiangHeBing(imgToResize, butu_img);
                //判断合并后的高度
                if (imgToResize.Height < size.Height)
                {
                    //等于最高高度
                    Image butu_img2 = JingQueSuoFang(System.Drawing.Image.FromFile(butu_imgPath),
                        imgToResize.Width, size.Height - imgToResize.Height);
                    imgToResize = ZongXiangHeBing(imgToResize, butu_img2);
                }
                else if (imgToResize.Height > size.Height)
                {
                    // The excess rows are cut from the top: for 1026 rows, CaiJian starts at y =
                    // 2, leaving 261 filler rows above the picture and 263 below.
                    imgToResize = CaiJian(imgToResize, 0, imgToResize.Height - size.Height, imgToResize.Width, size.Height);
                }
            }
            // After scaling, a 2000x3000 picture fitted to 1024x1024 is 682x1024 (1024 * 2000 /
            // 3000, rounded down), so it takes the padding branch; a 3000x2000 one becomes
            // 1536x1024 and is cropped.
            if (imgToResize.Width > size.Width)
            {
                // Wider pictures keep their centre: a 1536-wide picture loses 256 columns on each
                // side.
                imgToResize = CaiJian(imgToResize, (imgToResize.Width - size.Width) / 2, 0, size.Width, imgToResize.Height);
            }
            else if (imgToResize.Width < size.Width)
            {
                int butu_Width = (size.Width - imgToResize.Width) / 2 + 1;
                //现将补图补齐
                Image butu_img = JingQueSuoFang(System.Drawing.Image.FromFile(butu_imgPath), butu_Width,
                    imgToResize.Height);
                //先将补齐后的水平补图与原图合并
                imgToResize = HangXiangHeBing(butu_img, imgToResize);
                // Side strips follow the same +1 rule: a 682-wide picture gets two 172-column
                // strips, 1026 columns in all, and the crop below drops the 2 left-most columns.
                imgToResize = HangXiangHeBing(imgToResize, butu_img);
                //判断合并后的宽度
                if (imgToResize.Width > size.Width)
                {
                    imgToResize = CaiJian(imgToResize, imgToResize.Width - size.Width, 0, size.Width, imgToResize.Height);
                }
                else if (imgToResize.Width < size.Width)
                {
                    Image butu_img2 = JingQueSuoFang(System.Drawing.Image.FromFile(butu_imgPath),
                        size.Width - imgToResize.Width, imgToResize.Height);
                    imgToResize = HangXiangHeBing(imgToResize, butu_img2);
                }
            }
            // img_type 1 round-trips the picture through JPEG, so the returned image is the
            // decoded JPEG, not the drawn bitmap.
            if (img_type == 1)
            {
                MemoryStream ms = new MemoryStream();
                imgToResize.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bytes = ms.ToArray();
                // Over 2 MB of JPEG, Zip_Kb_down aims at 99 KB; otherwise the stream just written
                // is decoded as it is.
                if (bytes.Length > 2 * 1024 * 1024)
                {
                    MemoryStream ms2 = new MemoryStream();
                    ms2 = Zip_Kb_down(imgToResize, System.Drawing.Imaging.ImageFormat.Jpeg, 99, bytes.Length);
                    imgToResize = Image.FromStream(ms2);
                }
                else
                {
                    imgToResize = Image.FromStream(ms);
                }
            }
            return imgToResize;
        }

        /// <summary>
        /// Returns a width x height canvas cleared to white, with the source drawn unscaled from
        /// (x, y) onward; a positive x or y therefore drops that many columns or rows from the left
        /// or top, and anything past width or height is clipped.
        /// </summary>
        public static Image CaiJian(Image img,
            int x, int y, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(result);
            //要存放的位置
            Rectangle _fromeRect = new Rectangle(0, 0, img.Width, img.Height);
            //要剪切的区域
            Rectangle _toRect = new Rectangle(x, y, img.Width, img.Height);
            g.Clear(Color.White);
            g.DrawImage(img, _fromeRect, _toRect, GraphicsUnit.Pixel);
            g.Dispose();
            return result;
        }
        /// <summary>
        /// Places img2 to the right of img1 on a canvas as tall as img1, stretching img2 to that
        /// height: a 172x1024 strip beside a 682x1024 picture gives 854x1024.
        /// </summary>
        public static Image HangXiangHeBing(Image img1, Image img2)
        {//第1张图片
            Bitmap result = new Bitmap(img1.Width + img2.Width, img1.Height);
            Graphics g = Graphics.FromImage(result);
            g.DrawImage(img1, 0, 0, img1.Width, img1.Height);//左上角开始放置
            g.DrawImage(img2, img1.Width, 0, img2.Width, img1.Height);//紧接第1张图片右侧放置

            g.Dispose();
            return result;
        }
        /// <summary>
        /// Posts gxtype=5 with the user token and app id to an address built from banben_Array[2]
        /// and [3], passing "gbk" to HttpPost; with the qunkong setting "1", the address and form
        /// come from two Program fields instead. Returns the data field when state is "1", else an
        /// empty string; nothing here catches a failed request or an unreadable reply.
        /// </summary>
        public static string GetTokenAndCookie()
        {
            string token = "";
            string _uploadResponseUrl = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2.php";
            string parammod = "gxtype=5&usertoken=" + GlobalParams.usertoken
           + "&appid=" + GlobalParams.banben_Array[1] + "&submit=1";
            if (Helper.GetValue("qunkong") == "1")
            {
                _uploadResponseUrl = Program.s1;
                parammod = Program.s2;
            }
            string url = _uploadResponseUrl;
            var param = parammod;
            string result = HttpHelper.HttpPost(url, param, "gbk");
            GetToken_model getmodel = JsonConvert
            .DeserializeObject<GetToken_model>(result);
            if (getmodel.state == "1")
            {
                token = getmodel.data;
            }
            return token;
        }
        /// <summary>
        /// Stacks img2 under img1 on a canvas as wide as img1, stretching img2 to that width;
        /// resizeImage uses this to add filler strips above and below.
        /// </summary>
        public static Image ZongXiangHeBing(Image img1, Image img2)
        {//第1张图片
            Bitmap result = new Bitmap(img1.Width, img1.Height + img2.Height);
            Graphics g = Graphics.FromImage(result);
            g.DrawImage(img1, 0, 0, img1.Width, img1.Height);//左上角开始放置
            g.DrawImage(img2, 0, img1.Height, img1.Width, img2.Height);//紧接第1张图片下方放置
            g.Dispose();
            return result;
        }

        /// <summary>
        /// Same code as Zip_Kb_down2; resizeImage calls this one with a 99 KB target.
        /// </summary>
        public static MemoryStream Zip_Kb_down(Image img, System.Drawing.Imaging.ImageFormat format, long targetLen, long srcLen)
        {
            MemoryStream ms = new MemoryStream();
            if (srcLen == 0)
            {
                img.Save(ms, format);
                srcLen = ms.Length;
            }
            targetLen = targetLen * 1024; // Kb=>B

            if (targetLen >= srcLen)
            {
                ms.SetLength(0);
                ms.Position = 0;
                img.Save(ms, format);
                return ms;
            }

            long downLen = targetLen; //目标大小Byte
            long tempLen = 0; //临时文件保存大小
            EncoderParameters ep = new EncoderParameters(1);
            ImageCodecInfo ici = null;
            ImageCodecInfo[] icis = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo item in icis)
            {
                if (item.FormatID == format.Guid)
                {
                    ici = item;
                    break;
                }
            }

            long minvalue = tempLen;
            long maxvalue = 100;
            long quality = (minvalue + maxvalue) / 2;
            while (true)
            {
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                ms.SetLength(0);
                ms.Position = 0;
                img.Save(ms, ici, ep);

                if (ms.Length >= downLen && ms.Length <= targetLen)
                {
                    break;
                }

                if (minvalue >= maxvalue)
                    break;

                if (ms.Length < downLen)
                    minvalue = quality;
                else
                    maxvalue = quality;

                long t = (minvalue + maxvalue) / 2;
                if (t == quality) break;

                quality = t;
            }

            return ms;



        }
        /// <summary>
        /// Stretches img to exactly width x height on a transparent canvas without keeping its
        /// aspect ratio; every filler strip is sized this way, and a zero width or height makes the
        /// Bitmap constructor throw.
        /// </summary>
        public static Image JingQueSuoFang(Image img, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            var graphics = Graphics.FromImage(result);
            //高清晰度模式
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.Clear(Color.FromArgb(0, 0, 0, 0));
            graphics.DrawImage(img, 0, 0, width, height);
            graphics.Dispose();
            return result;
        }

    }
}
