/*
 * Enums of the driver's settings model: RipProps keys every setting, and the other enums hold the
 * values some settings take. Alias members are further names for an existing value, so a page can
 * look up a setting or option by its own name and get the same number. Because aliases share
 * values, Enum.ToString or Enum.GetName on such a value may return any one of its names, so
 * compare values, not names. Values are positional: inserting or reordering a plain member
 * renumbers every member after it and every alias that points at one.
 */
namespace DriverUI.dvm
{
    /// <summary>
    /// Every setting of the model config. The first block holds one member per RipXmlSchema entry.
    /// The pages name the same settings differently from file to file; those names follow as
    /// aliases of the same value, so one schema entry serves all of them.
    /// </summary>
    public enum RipProps
    {
        /// <summary>
        /// Implicit numbering continues from here, so CardInputHopper after it is -1 + 1 = 0 and
        /// the schema block counts up from 0.
        /// </summary>
        INVALID = -1,

        /// <summary>
        /// Each member is one more than the one before: CardInputHopper 0, CardWidth 4,
        /// CardMarginBottom 8, DevOptNoEject 9, and so on to MagTrack3ReverseBits at 87.
        /// </summary>
        CardInputHopper, CardThickness, CardType, CardLength, CardWidth,
        CardMarginLeft, CardMarginTop, CardMarginRight, CardMarginBottom,
        DevOptNoEject, DevOptDpiX, DevOptDpiY, DevOptEjectSide1Up, DevOptResinScramble,
        DevOptFlipCard, DevOptDualSided, DevOptEncryptJob, DevOptWriteOnly,
        DevCapPlRightOverhang, DevCapPlWidthStandard, DevCapCompression, DevCapResolution,
        DevCapTechnology, DevCapThermalHistory, DevCapThermalHistoryVersion, DevCapWhiteLevel,
        DevCapWrinkleComp,
        FltnEnabled, FltnDwellTime, FltnTemperature, FltnDelay, FltnUseDefaults,
        ImgClrRibbonType, ImgClrBlackLevel, ImgClrColorMatch, ImgClrPanelsSide1, ImgClrPanelsSide2,
        ImgClrResinDither, ImgClrHeatDyesub, ImgClrHeatResin, ImgClrHeatOverlay, ImgClrHeatErase,
        ImgClrInvertFPanel, ImgClrUseKResin, ImgClrYMCUnderK,
        ImgPosHorizontalSide1, ImgPosHorizontalSide2, ImgPosVerticalSide1, ImgPosVerticalSide2,
        XferFilmType, XferTemperature, XferDwellTime, XferDwellTime2, XferDualPass, XferUseDefaults,
        XferMode, XferOffset,
        MagCoercivity, MagShiftLeft, MagStartOfData, MagEndOfData,
        MagTrack1Mode, MagTrack1LRC, MagTrack1Size, MagTrack1Parity, MagTrack1Offset,
        MagTrack1Density, MagTrack1BitOrder, MagTrack1AddZeros, MagTrack1ReverseBits,
        MagTrack2Mode, MagTrack2LRC, MagTrack2Size, MagTrack2Parity, MagTrack2Offset,
        MagTrack2Density, MagTrack2BitOrder, MagTrack2AddZeros, MagTrack2ReverseBits,
        MagTrack3Mode, MagTrack3LRC, MagTrack3Size, MagTrack3Parity, MagTrack3Offset,
        MagTrack3Density, MagTrack3BitOrder, MagTrack3AddZeros, MagTrack3ReverseBits,

        // Settings only the pages read or write; each has a schema entry of its own.
        cOptions3in, cEnableImageTransferNoPreheat, RIP_prop_Overlay, PremiumTemp, PostPrintLength,
        LamSide1, LamSide2, Lam1Temp, Lam2Temp, Lam1Position, Lam2Position,

        // Card
        FLAT_CARD = CardType,
        RIP_prop_CPHeight = CardLength,
        RIP_prop_CPWidth = CardWidth,

        // DeviceOptions
        cRipResolutionX = DevOptDpiX, PrintResHori = DevOptDpiX,
        cRipResolutionY = DevOptDpiY, PrintResVert = DevOptDpiY,
        cOptionsScramble = DevOptResinScramble,
        RIP_prop_CardSide = DevOptFlipCard,
        /// <summary>
        /// Four names share DevOptDualSided's value 15 across this line and the next two, so all of
        /// them read and write one setting.
        /// </summary>
        Duplex = DevOptDualSided, RIP_clr_Split = DevOptDualSided,
        Prop_FlipperModuleEnabled = DevOptDualSided,
        PostPrintAxis = DevOptDualSided,
        RIP_prop_Cipher = DevOptEncryptJob,
        /// <summary>
        /// This alias points into the page-only block, not the schema block: OverlayPosition equals
        /// RIP_prop_Overlay, 90.
        /// </summary>
        OverlayPosition = RIP_prop_Overlay,

        // Flattener
        cOptionsFlattener = FltnEnabled, RIP_prop_Flatten = FltnEnabled,
        FLATTENER_DWELL = FltnDwellTime, cFlattenerTime = FltnDwellTime,
        FLATTENER_TEMPERATURE = FltnTemperature, cFlattenerTemp = FltnTemperature,
        FLATTENER_DELAY = FltnDelay, cFlattenerDelay = FltnDelay,
        FLATTENER_USE_PRINTER_FLAT_SETTINGS = FltnUseDefaults, cFlattenerEnable = FltnUseDefaults,

        // ImageColor
        cRibbonID = ImgClrRibbonType, Prop_DefaultRibbon = ImgClrRibbonType,
        cKpanelThreshold = ImgClrBlackLevel,
        cResinIDFront = ImgClrPanelsSide1, Prop_FrontPanelColor = ImgClrPanelsSide1,
        cResinIDBack = ImgClrPanelsSide2, Prop_BackPanelColor = ImgClrPanelsSide2,
        DyesubIntensity = ImgClrHeatDyesub, cSpeedIcc = ImgClrHeatDyesub,
        ResinIntensity = ImgClrHeatResin, cSpeedResinK = ImgClrHeatResin,
        cOptionsKpanel = ImgClrUseKResin,
        cOptionsKpanelUnderAllColors = ImgClrYMCUnderK,

        // ImagePosition
        cImageOffsetFrontX = ImgPosHorizontalSide1,
        cImageOffsetFrontY = ImgPosVerticalSide1,
        cImageOffsetBackX = ImgPosHorizontalSide2,
        cImageOffsetBackY = ImgPosVerticalSide2,

        // ImageTransfer
        RegionFilm = XferFilmType,
        Temp = XferTemperature, cImageTransferCardTemperature = XferTemperature,
        Dwell = XferDwellTime, cImageTransferDurationFront = XferDwellTime,
        Dwell2 = XferDwellTime2, cImageTransferDurationBack = XferDwellTime2,
        ImageTransferUseSystemDefaults = XferUseDefaults,
        ImageTransferPremiumMode = XferMode,

        // MagneticEncoding
        MAG_TRACK_START_CMD = MagStartOfData,
        MAG_TRACK_END_CMD = MagEndOfData,
        MAG_TRACK1_ENCODE = MagTrack1Mode,
        MAG_TRACK2_ENCODE = MagTrack2Mode,
        MAG_TRACK3_ENCODE = MagTrack3Mode
    }

    /// <summary>
    /// CR80 is 0 and Custom is 1; LAST_FORM, 2, sits one past them and so equals the number of
    /// forms here, and Forms_Unknown shares that value.
    /// </summary>
    public enum RipForms
    {
        CR80, Custom, LAST_FORM,
        Forms_CR80 = CR80, Forms_CUSTOM = Custom, Forms_Unknown = LAST_FORM
    }

    /// <summary>
    /// FirstAvailable, Hopper1 and Hopper2 must stay 0, 1 and 2: the devmode keeps the hopper as
    /// dmDefaultSource 256 plus this value.
    /// </summary>
    public enum RipInputHopper
    {
        /// <summary>
        /// For example, Hopper2 is kept as dmDefaultSource 258. LAST_INPUT, 3, follows the real
        /// hoppers and is shared with InputHopper_Unknown.
        /// </summary>
        FirstAvailable = 0, Hopper1 = 1, Hopper2 = 2, LAST_INPUT,
        InputHopper_FirstAvailable = FirstAvailable,
        InputHopper_Top = Hopper1,
        InputHopper_Bottom = Hopper2,
        InputHopper_Unknown = LAST_INPUT
    }

    public enum RipLamination
    {
        FirstAvailable, Lam1, Lam2, None
    }

    public enum RipMagOption
    {
        /// <summary>
        /// All seven option groups share one numbering: ModeCustom 0 to ModeRaw 3, coercivities 4
        /// to 7, parities 8 to 10, sizes 11 to 14, offsets 15 to 17, densities 18 to 20,
        /// CheckBoxFalse 21 and CheckBoxTrue 22. These are not the indexes
        /// PrinterMagEncode.propToIndex returns: ModeISO is 1 here, while "ISO" maps to 0.
        /// </summary>
        ModeCustom, ModeISO, ModeJIS, ModeRaw,
        Coercivity2750, Coercivity300, Coercivity4000, Coercivity600,
        ParityEven, ParityNone, ParityOdd,
        Size4, Size5, Size7, Size8,
        OffsetNull, OffsetSpace, OffsetZero,
        Density128, Density210, Density75,
        CheckBoxFalse, CheckBoxTrue
    }

    public enum RipRibbonName
    {
        /// <summary>
        /// Members run alphabetically from BO, 0, so None is 8 and an unset field of this type
        /// reads as BO, not None; YMCKOKO_Half is the last, 28.
        /// </summary>
        BO, DURABLE_YMCKI, KI, KO, KPremium, KStandard, Metalic, MonoColor, None, YMC, YMCBO, YMCFK,
        YMCFKK, YMCFKO, YMCFKOK, YMCI, YMCIKH, YMCK, YMCK_Half, YMCKH, YMCKI, YMCKIKI, YMCKK, YMCKK_Half,
        YMCKO, YMCKO_Half, YMCKOK, YMCKOK_Half, YMCKOKO_Half,

        /// <summary>
        /// Each line gives two spellings of one ribbon. Most match the member's own name, but
        /// Ribbon_K is KPremium, Ribbon_YMCK_KK is YMCK_Half and Ribbon_KK is YMCKK_Half.
        /// </summary>
        RIBBON_NONE = None, Ribbon_None = None,
        RIBBON_K_PREMIUM = KPremium, Ribbon_K = KPremium,
        RIBBON_KI = KI, Ribbon_KI = KI,
        RIBBON_YMC = YMC, Ribbon_YMC = YMC,
        RIBBON_YMCFK = YMCFK, Ribbon_YMCFK = YMCFK,
        RIBBON_YMCIKH = YMCIKH, Ribbon_YMCIKH = YMCIKH,
        RIBBON_YMCK = YMCK, Ribbon_YMCK = YMCK,
        RIBBON_YMCKH = YMCKH, Ribbon_YMCKH = YMCKH,
        RIBBON_YMCKI = YMCKI, Ribbon_YMCKI = YMCKI,
        RIBBON_YMCKIKI = YMCKIKI, Ribbon_YMCKIKI = YMCKIKI,
        RIBBON_YMCKK = YMCKK, Ribbon_YMCKK = YMCKK,
        RIBBON_YMCK_HALF = YMCK_Half, Ribbon_YMCK_KK = YMCK_Half,
        RIBBON_YMCKK_HALF = YMCKK_Half, Ribbon_KK = YMCKK_Half
    }

    /// <summary>
    /// Icc marks a ribbon's colour (YMC) group; the resin black panel is Black with Resin
    /// composition, and heat seal or inhibit panels have no colour.
    /// </summary>
    public enum RipPanelColor
    {
        None, Yellow, Magenta, Cyan, Black, Fluorescent, Scramble, Icc,
        NoColor = None, Special = None, Panel_OTR = None,
        Panel_Y = Yellow, Panel_M = Magenta, Panel_C = Cyan,
        /// <summary>
        /// Resin and Clear also resolve to Black, 4, so a lookup by either name gives the black
        /// panel colour.
        /// </summary>
        Panel_K = Black, Resin = Black, Clear = Black,
        Panel_F = Fluorescent,
        Color = Icc
    }

    public enum RipPanelComposition
    {
        DyeSub, Resin, HeatSeal, Inhibit, ExclusionArea, Overlay, ReWritable, Composition_Other,
        Full = Resin, Mono = Resin, KPanel = Resin, Composition_Resin = Resin,
        Composition_HeatSeal = HeatSeal,
        Composition_Inhibit = Inhibit
    }

    /// <summary>
    /// Half must stay 1: the pages test a panel's option by casting it to int.
    /// </summary>
    public enum RipPanelOption
    {
        Split = 0, Half = 1, LAST_PANELOPTION,
        HalfPanel = Half
    }

    public enum RipResinDither
    {
        Graphics, Photos
    }

    public enum RipXferFilmName
    {
        None, Clear, Holographic, DurableClear, DurableHolographic,
        XFER_NONE = None,
        XFER_CLEAR = Clear,
        XFER_HOLO = Holographic,
        XFER_DUR = DurableClear,
        XFER_DUR_HOLO = DurableHolographic
    }

    public enum RipCardType
    {
        GarderioUltraCardPremium, GarderioUltraCard, GarderioUltraCardPC, HIDTechCardComposite, HIDTechCardPVC,
        Generic, LAST_CARDNAME,
        ULTRACARD_PLUS = GarderioUltraCardPremium,
        ULTRACARD = GarderioUltraCard,
        ULTRACARD_PC = GarderioUltraCardPC,
        Smart_Composite = HIDTechCardComposite,
        Smart_PVC = HIDTechCardPVC,
        Unknown = LAST_CARDNAME
    }

    public enum RipMediaDefault
    {
        /// <summary>
        /// Dwell 0, Dwell2 1, Temp 2, Delay 3; LAST_MEDIADEFAULT, 4, equals the count of the four
        /// before it.
        /// </summary>
        Dwell, Dwell2, Temp, Delay, LAST_MEDIADEFAULT
    }

    /// <summary>
    /// None is no colour matching; ICC1 and ICC2 are the two ICC modes.
    /// </summary>
    public enum RipColorMatch
    {
        None, ICC1, ICC2, iccDisable, LAST_COLORMATCH,
        /// <summary>
        /// Default and Disabled both equal None, 0, which is also what an unset field of this type
        /// reads as; iccDisable above has its own value, 3.
        /// </summary>
        Default = None, Disabled = None,
        Legacy = ICC1, Standard = ICC1,
        iccEnable = ICC2
    }
}
