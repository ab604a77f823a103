using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LannoVik.common
{
    /// <summary>
    /// 编辑窗口用到的帮助方法（清空控件、数字输入、图片读取与裁剪）
    /// </summary>
    public partial class Helper
    {
        /// <summary>
        /// 清空容器内控件的值（文本框清空，单选框、复选框取消选中）
        /// </summary>
        public static void ClearCntrValue(Control parContainer)
        {
            foreach (Control c in parContainer.Controls)
            {
                if (c is TextBox)
                    c.Text = "";
                else if (c is CheckBox)
                    ((CheckBox)c).Checked = false;
                else if (c is RadioButton)
                    ((RadioButton)c).Checked = false;
                else if (c.HasChildren)
                    ClearCntrValue(c);
            }
        }

        /// <summary>
        /// 文本框只能输入数字（及退格键）
        /// </summary>
        public static void txtInputNum(KeyPressEventArgs e, TextBox tb)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                e.Handled = true;
        }

        /// <summary>
        /// 读取文件到内存流（不占用文件）
        /// </summary>
        public static Stream FileToStream(string fileName)
        {
            return new MemoryStream(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// 指定长宽裁剪：按模版比例从中间最大范围裁剪图片并缩放至模版尺寸，
        /// 以指定质量存为jpg文件 fileSaveUrl，返回处理后的图片
        /// </summary>
        public static Image CutForCustom(Image initImage, string fileSaveUrl, int maxWidth, int maxHeight, int quality)
        {
            // 模版宽高比与原图宽高比
            double templateRate = (double)maxWidth / maxHeight;
            double initRate = (double)initImage.Width / initImage.Height;
            // 裁剪区域：与模版同比例的最大中间区域
            Rectangle fromR;
            if (initRate > templateRate)
            {
                int w = (int)Math.Floor(initImage.Height * templateRate);
                fromR = new Rectangle((initImage.Width - w) / 2, 0, w, initImage.Height);
            }
            else
            {
                int h = (int)Math.Floor(initImage.Width / templateRate);
                fromR = new Rectangle(0, (initImage.Height - h) / 2, initImage.Width, h);
            }
            using (Bitmap templateImage = new Bitmap(maxWidth, maxHeight))
            {
                using (Graphics g = Graphics.FromImage(templateImage))
                {
                    g.InterpolationMode = InterpolationMode.High;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.Clear(Color.White);
                    g.DrawImage(initImage, new Rectangle(0, 0, maxWidth, maxHeight), fromR, GraphicsUnit.Pixel);
                }
                // 关键质量控制
                ImageCodecInfo ici = ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == "image/jpeg");
                EncoderParameters ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                templateImage.Save(fileSaveUrl, ici, ep);
            }
            return Image.FromStream(FileToStream(fileSaveUrl));
        }
    }
}
