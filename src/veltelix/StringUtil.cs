/*
 * Static text helpers. They cover byte/string conversion that defaults to UTF-8, logs bad input
 * through Logger and returns null instead of throwing. They also cover placeholder substitution,
 * decimal truncation, and compressing or decompressing text with the SharpZipLib LZW and BZip2
 * streams. The methods share no state.
 */
using veltelix;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Lzw;
using System;
using System.IO;
using System.Text;

namespace veltelix
{
    public class StringUtil
    {
        public const string NEW_LINE = "\r\n";

        #region   编码,解码,类型转换......

        /// <summary>
        /// 字节数组转 str
        /// </summary>
        /// <param name="bs"></param>
        /// <returns></returns>
        public static string BytesToStr(byte[] bs, int index = 0, int count = -1, Encoding encode = null)
        {
            string ret = null;

            // An index equal to bs.Length passes and decodes to an empty string; a count larger
            // than what remains after index is rejected.
            if (bs == null || index > bs.Length || count > bs.Length - index)
            {
                Logger.Error("StringUtil.BytesToStr(),args Error");
                return ret;

            }


            // Any count below 1, including the default -1 and also 0, means "to the end". Example:
            // with 10 bytes, index 4 and count -1, count becomes 6 and bytes 4 to 9 are decoded.
            if (count < 1)
            {
                count = bs.Length - index;

            }

            encode = encode ?? Encoding.UTF8;

            try
            {
                ret = encode.GetString(bs, index, count);

            }
            catch (System.Exception err)
            {
                // A decoding error is logged, and the method returns null.
                Logger.Error(err);
            }
            return ret;
        }

        /// <summary>
        /// 字符串转字节数组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static byte[] StrToBytes(string str, Encoding encode = null)
        {
            byte[] ret = null;

            // An empty string is rejected like null, so the result is null rather than an empty
            // array.
            if (str == null || str.Length < 1)
            {
                Logger.Error("StringUtil.strToBytes(),args Error");
                return ret;

            }

            encode = encode ?? Encoding.UTF8;

            try
            {
                ret = encode.GetBytes(str);


            }
            catch (System.Exception err)
            {
                Logger.Error(err);
            }
            return ret;
        }

        public static string EnumToString(Enum enumObject)
        {
            // "G" gives the member name, comma-separated names for a Flags combination, or the
            // number when no member matches.
            return enumObject.ToString("G");

        }




        /// <summary>
        /// Placeholders are 1-based: args[0] fills {1}. Example: "Lv {1}/{2}" with ["5","10"] gives
        /// "Lv 5/10". Substitution runs in order, so an argument that contains a later placeholder
        /// such as {2} is itself replaced.
        /// </summary>
        public static string Repace(string word,string[] args)
        {
            // An empty word returns before args is read.
            if (word==null || word.Length<1)
            {
                return string.Empty;

            }

            for (int i = 0; i < args.Length; i++)
            {
                word =word.Replace("{" + (i + 1) + "}", args[i]);

                word =word.Replace("{" + (i + 1) + "}", args[i] );

                word =word.Replace("{" + (i + 1) + "}", args[i] );
            }
            return  word;
        }

        /// <summary>
        /// Placeholders are 0-based and include the key: with key "n", args[0] fills {n0} and
        /// args[1] fills {n1}.
        /// </summary>
        public static string Repace(string word, string key, string[] args)
        {
            if (word == null || word.Length < 1)
            {
                return string.Empty;

            }

            for (int i = 0; i < args.Length; i++)
            {
                word = word.Replace("{" + key + i + "}", args[i]);

                word = word.Replace("{" + key + i + "}", args[i]);

                word = word.Replace("{" + key + i + "}", args[i]);
            }
            return word;
        }

        #endregion


        /// <summary>
        /// 截取小数位
        /// </summary>
        /// <param name="d"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ToFixed(double d, int s)
        {
            // Cuts digits toward zero instead of rounding. Examples with s = 2: 3.14159 gives
            // "3.14", -3.149 gives "-3.14", and 2.5 gives "2.5" since trailing zeros are not
            // padded. The fraction is cut in decimal, where 1.15 is exact, so it gives "1.15" and
            // not "1.14"; NaN, infinity or a value past decimal's range (7.9e28) throws.
            double t = Math.Pow(10, s);

            if (d < 0)
            {
                // decimal % keeps the sign, so the fraction is negative and Ceiling moves it
                // toward zero. Example: -3.149 with s = 2 gives -3 + Ceiling(-14.9)/100 = -3 -
                // 0.14.
                t = Math.Truncate(d) + Math.Ceiling((double)((decimal)d % 1 * (decimal)t)) / t;
            }
            else
            {
                t = Math.Truncate(d) + Math.Floor((double)((decimal)d % 1 * (decimal)t)) / t;
            }

         

            // ToString uses the current culture, so the decimal separator may be a comma.
            return t.ToString();
        }



        /// <summary>
        /// 解压缩LZW
        /// bytes==>string
        /// </summary>
        /// <returns></returns>
        public static string DeCompressTextLZW(Stream ins, Encoding code  = null)
        {
            // The whole Unix compress (.Z) stream is decompressed into memory before decoding, so
            // a multi-byte character is never split.
            using (LzwInputStream lzi = new LzwInputStream(ins))
            {
                using (MemoryStream mr = new MemoryStream())
                {
                    lzi.CopyTo(mr);
                    return (code ?? Encoding.UTF8).GetString(mr.ToArray());
                }
            }

        }

        /// <summary>
        /// 压缩LZW
        /// 有问题,压缩后的内容不等压缩前的内容
        /// </summary>
        /// <param name="context"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static byte[] CompressedTextLZW(string context, Encoding code = null)
        {
            LzwInputStream t = new LzwInputStream(File.OpenRead("D:\\hour2890.09n.Z"));

            Stream s = File.OpenRead("D:\\hour2890.09n");



            byte[] t1 = new byte[1056784];
            byte[] t2 = new byte[1056784];
            s.Read(t2, 0, 1028);
            t.Read(t1, 0, 1028);
            

            for (int i = 0; i < 1028; i++)
            {
            }

            Stream s2 = File.Open("D:\\erase.txt", FileMode.OpenOrCreate);

            s2.Write(t1, 0, 1028);
            s2.Close();

            s.Close();
            t.Close();

            return null;
        }



        /// <summary>
        /// 解压缩BZip2
        /// bytes==>string
        /// </summary>
        /// <returns></returns>
        public static string DeCompressTextBzip2(byte[] textBytes,Encoding code = null)
        {
            if (textBytes == null)
            {
                return null;
            }

            using (MemoryStream myMemoryStream = new MemoryStream(textBytes))
            {
                byte[] bTemp = new byte[4096];

                MemoryStream mmo = new MemoryStream();
                

                using (BZip2InputStream myBZip2InputStream = new BZip2InputStream(myMemoryStream))
                {
                    // Reads in 4 KB chunks until Read returns 0 at the end of the BZip2 data.
                    while (true)
                    {
                        int len = myBZip2InputStream.Read(bTemp, 0, bTemp.Length);

                        if (len < 1) break;

                        mmo.Write(bTemp, 0, len);
                    }
                  

                    code = code ?? Encoding.UTF8;

                    return code.GetString(mmo.ToArray(), 0, (int)mmo.Length);

                }
            }

        }

        /// <summary>
        /// BZip2压缩贴图字符串为二进制数据(:不等压缩故居大)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static byte[] CompressedTextBzip2(string context, Encoding code = null)
        {
            code = code ?? Encoding.UTF8;

            // A null context makes GetBytes throw; unlike StrToBytes, nothing here catches it.
            byte[] bytes = code.GetBytes(context);



            using (MemoryStream myMemoryStream = new MemoryStream(bytes))
            {
                using (MemoryStream mmo = new MemoryStream())
                {
                    // Passing false for isStreamOwner leaves both streams open for the using
                    // blocks, so mmo can still be read by ToArray.
                    BZip2.Compress(myMemoryStream, mmo, false, 4096);
                    return mmo.ToArray();

                }
            }


        }
    }

    //测试用类
    public class Test
    {
        public static void gm(string s)
        {

        }

        public static void test()
        {
        }

    }
}
