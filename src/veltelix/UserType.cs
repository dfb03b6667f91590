namespace veltelix
{
    /// <summary>
    /// The sign-in and payment channel; invalid = -1 marks that no channel is set.
    /// </summary>
    public enum UserType
    {
        invalid = -1,
        valnerel = 0,
        /// <summary>
        /// apple, qq and tw have no explicit value and follow valnerel, so they are 1, 2 and 3;
        /// inserting a member before them would renumber them.
        /// </summary>
        apple,
        qq,
        tw,
        /// <summary>
        /// 4–9 are unused; explicit values start again here at 10.
        /// </summary>
        LAN_test = 10,
        WAN_test = 11,
        TW_test = 12,
        PPS = 13,
        VALNEREL_sport = 14,
        VALNEREL_pay = 15,
        VALNEREL_SMS_pay = 16,
        appletw = 17,
        XY_assist = 18,
        XXGuoPan = 19,
        PPzhushou = 20,
        I4 = 21,
        TongBuTui = 22,
        iTools = 23,
        x7659kuaiyong = 24,
        Haima = 25,
        UC = 26,
        Baidu = 27,
        Qihoo360 = 28,
        Xiaomi = 29,
        TXWY = 30,  //腾讯贴吧
        DownJoy = 31,
        Oppo = 32,
        VIVO = 33,
        Meizu = 34,
        Guopan = 35,
        Lenovo = 36,
        Zhuoyi = 37,
        Sogou = 38,
        CcPlay = 39,
        TXWYIOS = 40,
        M4399 = 41,
        Huawei = 42,
        AppleLETV = 43,
        Tencent = 44,
        M2324 = 45,
        CoolPad = 46,
        KuGou = 47,
        EWan = 48,
        JinLi = 49,
        YouKu = 50,
        Anzhi = 51,
        Keno = 52,
        Letv = 53,
        Letvs = 54,
        Muzhiwan = 55,
        Shoumeng = 56,
        Sy37 = 57,
        YL = 58,
        PPTV = 59,
        VALNEREL_pay1 = 60,
        VALNEREL_pay2 = 61,
        VALNEREL_pay3 = 62,
        VALNEREL_pay4 = 63,
        VALNEREL_pay5 = 64,
        Qike = 65,
        VALNEREL_CN = 66,
        VALNEREL_pay6 = 67,
        VALNEREL_pay7 = 68,
        VALNEREL_pay8 = 69,
        VALNEREL_pay9 = 70,
        /// <summary>
        /// The VALNEREL_pay values jump from 70 to 100–108; the members after them go back to 71–75
        /// and 80.
        /// </summary>
        VALNEREL_pay10 = 100,
        VALNEREL_pay11 = 101,
        VALNEREL_pay12 = 102,
        VALNEREL_pay13 = 103,
        VALNEREL_pay14 = 104,
        VALNEREL_pay15 = 105,
        VALNEREL_pay16 = 106,
        VALNEREL_pay17 = 107,
        VALNEREL_pay18 = 108,
        /// <summary>
        /// Yike at 71 continues from VALNEREL_pay9 (70), so new channels must avoid both 71–80 and
        /// 100–108.
        /// </summary>
        Yike = 71,
        Gfan = 72,
        Mumayi = 73,
        Yiyu = 74,
        YY = 75,
        iToolsAnd = 80
    }
}
