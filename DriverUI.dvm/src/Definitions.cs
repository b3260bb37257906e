 /*
  * Translates between the program's RIP enumerations and the text used for them in settings data.
  * It also declares two small public enums, one for value kinds and one for access flags.
  * RipXmlSchema keeps static read-only tables, filled once when the type is first used and never
  * changed afterward. FindPropSchema turns a property enum into its category and property name
  * pair. The FindEnumFromName and FindNameFromEnum overloads convert an option's text to its enum
  * and back, each choosing its table by the enum type of the argument. Every lookup returns a bool
  * and writes through its ref parameter only on success, so a failed lookup leaves the caller's
  * value as it was.
  */
 using System.Collections.Generic;
using System.Linq;

namespace DriverUI.dvm
{
    /// <summary>
    /// Each member is defined as the previous one plus one, so the values run 0 through 7:
    /// BIDI_NULL 0, BIDI_INT 1, BIDI_FLOAT 2, BIDI_BOOL 3, BIDI_STRING 4, BIDI_TEXT 5, BIDI_ENUM 6,
    /// BIDI_BLOB 7. Inserting a member in the middle would renumber everything after it, changing
    /// any value that was stored or exchanged as an integer.
    /// </summary>
    public enum BIDI_TYPE
    {
        BIDI_NULL   = 0,
        BIDI_INT    = BIDI_NULL   + 1,
        BIDI_FLOAT  = BIDI_INT    + 1,
        BIDI_BOOL   = BIDI_FLOAT  + 1,
        BIDI_STRING = BIDI_BOOL   + 1,
        BIDI_TEXT   = BIDI_STRING + 1,
        BIDI_ENUM   = BIDI_TEXT   + 1,
        /// <summary>
        /// Adding a new member after BIDI_BLOB keeps every existing number unchanged, because the
        /// chain only ever looks back one member.
        /// </summary>
        BIDI_BLOB   = BIDI_ENUM   + 1
    }

    /// <summary>
    /// The members are distinct powers of two, so they can be combined with | and tested with
    /// &amp;: administrator is 1, user is 2, and both together is 3. The enum has no [Flags]
    /// attribute, so ToString on the combined value 3 gives "3" rather than the two member names.
    /// </summary>
    public enum BIDI_ACCESS
    {
        BIDI_ACCESS_ADMINISTRATOR = (1 << 0),
        BIDI_ACCESS_USER          = (1 << 1),
    }

    /// <summary>
    /// An instance is only a category and property name pair, stored as a value in _schema.
    /// Everything callers use is static, and the tables below are built during type initialization.
    /// </summary>
    internal class RipXmlSchema
    {
        /// <summary>
        /// Property names repeat across categories: "Temperature" appears under Flattener and
        /// ImageTransfer, and "Mode" under ImageTransfer and each MagneticEncodingTrackN. So only
        /// the pair identifies a setting. A RipProps value with no entry here makes FindPropSchema
        /// return false. A duplicate key in this initializer would throw ArgumentException during
        /// type initialization, which surfaces as TypeInitializationException on the first use of
        /// the class.
        /// </summary>
        private static readonly Dictionary<RipProps, RipXmlSchema> _schema = new Dictionary<RipProps, RipXmlSchema>()
        {
            { RipProps.CardInputHopper,                   new RipXmlSchema("Card", "InputHopper")                 },
            { RipProps.CardThickness,                     new RipXmlSchema("Card", "Thickness")                   },
            { RipProps.CardType,                          new RipXmlSchema("Card", "Type")                        },
            { RipProps.CardLength,                        new RipXmlSchema("Card", "Length")                      },
            { RipProps.CardWidth,                         new RipXmlSchema("Card", "Width")                       },
            { RipProps.CardMarginLeft,                    new RipXmlSchema("Card", "MarginLeft")                  },
            { RipProps.CardMarginTop,                     new RipXmlSchema("Card", "MarginTop")                   },
            { RipProps.CardMarginRight,                   new RipXmlSchema("Card", "MarginRight")                 },
            { RipProps.CardMarginBottom,                  new RipXmlSchema("Card", "MarginBottom")                },
            { RipProps.DevOptNoEject,                     new RipXmlSchema("DeviceOptions", "DoNotEject")         },
            { RipProps.DevOptDpiX,                        new RipXmlSchema("DeviceOptions", "DpiX")               },
            { RipProps.DevOptDpiY,                        new RipXmlSchema("DeviceOptions", "DpiY")               },
            { RipProps.DevOptEjectSide1Up,                new RipXmlSchema("DeviceOptions", "EjectSide1Up")       },
            { RipProps.DevOptResinScramble,               new RipXmlSchema("DeviceOptions", "ResinScramble")      },
            { RipProps.DevOptFlipCard,                    new RipXmlSchema("DeviceOptions", "FlipCard")           },
            { RipProps.DevOptDualSided,                   new RipXmlSchema("DeviceOptions", "DualSided")          },
            { RipProps.DevOptEncryptJob,                  new RipXmlSchema("DeviceOptions", "EncryptJobData")     },
            { RipProps.DevOptWriteOnly,                   new RipXmlSchema("DeviceOptions", "WriteOnly")          },
            { RipProps.DevCapPlRightOverhang,             new RipXmlSchema("DeviceCapabilities", "PrintLineRightOverhang")      },
            { RipProps.DevCapPlWidthStandard,             new RipXmlSchema("DeviceCapabilities", "PrintLineWidthStandard")      },
            { RipProps.DevCapCompression,                 new RipXmlSchema("DeviceCapabilities", "Compression")                 },
            { RipProps.DevCapResolution,                  new RipXmlSchema("DeviceCapabilities", "Resolution")                  },
            { RipProps.DevCapTechnology,                  new RipXmlSchema("DeviceCapabilities", "Technology")                  },
            { RipProps.DevCapThermalHistory,              new RipXmlSchema("DeviceCapabilities", "ThermalHistory")              },
            { RipProps.DevCapThermalHistoryVersion,       new RipXmlSchema("DeviceCapabilities", "ThermalHistoryVersion")       },
            { RipProps.DevCapWhiteLevel,                  new RipXmlSchema("DeviceCapabilities", "WhiteLevel")                  },
            { RipProps.DevCapWrinkleComp,                 new RipXmlSchema("DeviceCapabilities", "WrinkleComp")                 },
            { RipProps.FltnEnabled,                       new RipXmlSchema("Flattener", "Enabled")                },
            { RipProps.FltnDwellTime,                     new RipXmlSchema("Flattener", "DwellTime")              },
            { RipProps.FltnTemperature,                   new RipXmlSchema("Flattener", "Temperature")            },
            { RipProps.FltnDelay,                         new RipXmlSchema("Flattener", "Delay")                  },
            { RipProps.FltnUseDefaults,                   new RipXmlSchema("Flattener", "UseDefaults")            },
            { RipProps.ImgClrRibbonType,                  new RipXmlSchema("ImageColor", "RibbonType")            },
            { RipProps.ImgClrBlackLevel,                  new RipXmlSchema("ImageColor", "BlackLevel")            },
            { RipProps.ImgClrColorMatch,                  new RipXmlSchema("ImageColor", "ColorMatching")         },
            { RipProps.ImgClrPanelsSide1,                 new RipXmlSchema("ImageColor", "PanelsSide1")           },
            { RipProps.ImgClrPanelsSide2,                 new RipXmlSchema("ImageColor", "PanelsSide2")           },
            { RipProps.ImgClrResinDither,                 new RipXmlSchema("ImageColor", "ResinDither")           },
            { RipProps.ImgClrHeatDyesub,                  new RipXmlSchema("ImageColor", "HeatDyeSub")            },
            { RipProps.ImgClrHeatResin,                   new RipXmlSchema("ImageColor", "HeatResin")             },
            { RipProps.ImgClrHeatOverlay,                 new RipXmlSchema("ImageColor", "HeatOverlay")           },
            { RipProps.ImgClrHeatErase,                   new RipXmlSchema("ImageColor", "HeatErase")             },
            { RipProps.ImgClrInvertFPanel,                new RipXmlSchema("ImageColor", "InvertFPanel")          },
            { RipProps.ImgClrUseKResin,                   new RipXmlSchema("ImageColor", "UseKResin")             },
            { RipProps.ImgClrYMCUnderK,                   new RipXmlSchema("ImageColor", "YMCunderK")             },
            { RipProps.ImgPosHorizontalSide1,             new RipXmlSchema("ImagePosition", "HorizontalSide1")    },
            { RipProps.ImgPosHorizontalSide2,             new RipXmlSchema("ImagePosition", "HorizontalSide2")    },
            { RipProps.ImgPosVerticalSide1,               new RipXmlSchema("ImagePosition", "VerticalSide1")      },
            { RipProps.ImgPosVerticalSide2,               new RipXmlSchema("ImagePosition", "VerticalSide2")      },
            { RipProps.XferFilmType,                      new RipXmlSchema("ImageTransfer", "FilmType")           },
            { RipProps.XferTemperature,                   new RipXmlSchema("ImageTransfer", "Temperature")        },
            { RipProps.XferDwellTime,                     new RipXmlSchema("ImageTransfer", "DwellTime")          },
            { RipProps.XferDwellTime2,                    new RipXmlSchema("ImageTransfer", "DwellTime2")         },
            { RipProps.XferDualPass,                      new RipXmlSchema("ImageTransfer", "DualPass")           },
            { RipProps.XferUseDefaults,                   new RipXmlSchema("ImageTransfer", "UseDefaults")        },
            { RipProps.XferMode,                          new RipXmlSchema("ImageTransfer", "Mode")               },
            { RipProps.XferOffset,                        new RipXmlSchema("ImageTransfer", "Offset")             },
            { RipProps.MagCoercivity,                     new RipXmlSchema("MagneticEncoding", "Coercivity")      },
            { RipProps.MagShiftLeft,                      new RipXmlSchema("MagneticEncoding", "ShiftDataLeft")   },
            { RipProps.MagStartOfData,                    new RipXmlSchema("MagneticEncoding", "StartOfData")     },
            { RipProps.MagEndOfData,                      new RipXmlSchema("MagneticEncoding", "EndOfData")       },
            { RipProps.MagTrack1Mode,                     new RipXmlSchema("MagneticEncodingTrack1", "Mode")      },
            { RipProps.MagTrack1LRC,                      new RipXmlSchema("MagneticEncodingTrack1", "LRCGeneration")     },
            { RipProps.MagTrack1Size,                     new RipXmlSchema("MagneticEncodingTrack1", "Size")      },
            { RipProps.MagTrack1Parity,                   new RipXmlSchema("MagneticEncodingTrack1", "Parity")    },
            { RipProps.MagTrack1Offset,                   new RipXmlSchema("MagneticEncodingTrack1", "Offset")    },
            { RipProps.MagTrack1Density,                  new RipXmlSchema("MagneticEncodingTrack1", "Density")   },
            { RipProps.MagTrack1BitOrder,                 new RipXmlSchema("MagneticEncodingTrack1", "ReverseBitOrder")   },
            { RipProps.MagTrack1AddZeros,                 new RipXmlSchema("MagneticEncodingTrack1", "AddLeadingZeros")   },
            { RipProps.MagTrack1ReverseBits,              new RipXmlSchema("MagneticEncodingTrack1", "ReverseAllBits")    },

            { RipProps.MagTrack2Mode,                     new RipXmlSchema("MagneticEncodingTrack2", "Mode")      },
            { RipProps.MagTrack2LRC,                      new RipXmlSchema("MagneticEncodingTrack2", "LRCGeneration")     },
            { RipProps.MagTrack2Size,                     new RipXmlSchema("MagneticEncodingTrack2", "Size")      },
            { RipProps.MagTrack2Parity,                   new RipXmlSchema("MagneticEncodingTrack2", "Parity")    },
            { RipProps.MagTrack2Offset,                   new RipXmlSchema("MagneticEncodingTrack2", "Offset")    },
            { RipProps.MagTrack2Density,                  new RipXmlSchema("MagneticEncodingTrack2", "Density")   },
            { RipProps.MagTrack2BitOrder,                 new RipXmlSchema("MagneticEncodingTrack2", "ReverseBitOrder")   },
            { RipProps.MagTrack2AddZeros,                 new RipXmlSchema("MagneticEncodingTrack2", "AddLeadingZeros")   },
            { RipProps.MagTrack2ReverseBits,              new RipXmlSchema("MagneticEncodingTrack2", "ReverseAllBits")    },

            { RipProps.MagTrack3Mode,                     new RipXmlSchema("MagneticEncodingTrack3", "Mode")      },
            { RipProps.MagTrack3LRC,                      new RipXmlSchema("MagneticEncodingTrack3", "LRCGeneration")     },
            { RipProps.MagTrack3Size,                     new RipXmlSchema("MagneticEncodingTrack3", "Size")      },
            { RipProps.MagTrack3Parity,                   new RipXmlSchema("MagneticEncodingTrack3", "Parity")    },
            { RipProps.MagTrack3Offset,                   new RipXmlSchema("MagneticEncodingTrack3", "Offset")    },
            { RipProps.MagTrack3Density,                  new RipXmlSchema("MagneticEncodingTrack3", "Density")   },
            { RipProps.MagTrack3BitOrder,                 new RipXmlSchema("MagneticEncodingTrack3", "ReverseBitOrder")   },
            { RipProps.MagTrack3AddZeros,                 new RipXmlSchema("MagneticEncodingTrack3", "AddLeadingZeros")   },
            { RipProps.MagTrack3ReverseBits,              new RipXmlSchema("MagneticEncodingTrack3", "ReverseAllBits")    },

            { RipProps.cOptions3in,                       new RipXmlSchema("DeviceOptions", "Options3in")         },
            { RipProps.RIP_prop_Overlay,                  new RipXmlSchema("DeviceOptions", "Overlay")            },
            { RipProps.PostPrintLength,                   new RipXmlSchema("DeviceOptions", "MetricUnits")        },
            { RipProps.cEnableImageTransferNoPreheat,     new RipXmlSchema("ImageTransfer", "NoPreheat")          },
            { RipProps.PremiumTemp,                       new RipXmlSchema("ImageTransfer", "PremiumTemperature") },
            { RipProps.LamSide1,                          new RipXmlSchema("Lamination", "Side1")                 },
            { RipProps.LamSide2,                          new RipXmlSchema("Lamination", "Side2")                 },
            { RipProps.Lam1Temp,                          new RipXmlSchema("Lamination", "Lam1Temperature")       },
            { RipProps.Lam2Temp,                          new RipXmlSchema("Lamination", "Lam2Temperature")       },
            { RipProps.Lam1Position,                      new RipXmlSchema("Lamination", "Lam1Position")          },
            { RipProps.Lam2Position,                      new RipXmlSchema("Lamination", "Lam2Position")          }
        };

        /// <summary>
        /// Reverse lookup needs the exact text, including the hyphen: "CR-80" maps to
        /// RipForms.CR80, while "CR80" matches nothing.
        /// </summary>
        private static readonly Dictionary<RipForms, string> _forms = new Dictionary<RipForms, string>()
        {
            { RipForms.CR80, "CR-80" },
            { RipForms.Custom, "Custom" },
        };

        /// <summary>
        /// The text equals the member names here, so "Hopper1" gives RipInputHopper.Hopper1 and the
        /// reverse gives "Hopper1".
        /// </summary>
        private static readonly Dictionary<RipInputHopper, string> _inputHoppers = new Dictionary<RipInputHopper, string>()
        {
            { RipInputHopper.FirstAvailable, "FirstAvailable" },
            { RipInputHopper.Hopper1, "Hopper1" },
            { RipInputHopper.Hopper2, "Hopper2" }
        };

        /// <summary>
        /// "FirstAvailable" also appears in _inputHoppers. The tables are separate, and the
        /// overload is picked by the enum type of the ref argument, so the same text resolves per
        /// table without clashing.
        /// </summary>
        private static readonly Dictionary<RipLamination, string> _lamination = new Dictionary<RipLamination, string>()
        {
            { RipLamination.FirstAvailable, "FirstAvailable"},
            { RipLamination.Lam1, "Lam1" },
            { RipLamination.Lam2, "Lam2" },
            { RipLamination.None, "None" }
        };

        /// <summary>
        /// One table serves several different settings: mode, coercivity, parity, character size,
        /// offset, density and check-box state. Each string is unique within it, so reverse lookup
        /// is unambiguous. It also resolves without regard to which setting the text came from, so
        /// "4" always becomes Size4, and the caller has to know which group the result belongs to.
        /// Adding a second entry with the same text, such as another "None", would make reverse
        /// lookup return whichever pair is enumerated first.
        /// </summary>
        private static readonly Dictionary<RipMagOption, string> _magOptions = new Dictionary<RipMagOption, string>()
        {
            { RipMagOption.ModeCustom, "Custom" },
            { RipMagOption.ModeISO, "ISO" },
            { RipMagOption.ModeJIS, "JIS" },
            { RipMagOption.ModeRaw, "Raw" },
            { RipMagOption.Coercivity2750, "2750" },
            { RipMagOption.Coercivity300, "300" },
            { RipMagOption.Coercivity4000, "4000" },
            { RipMagOption.Coercivity600, "600" },
            { RipMagOption.ParityEven, "Even" },
            { RipMagOption.ParityNone, "None" },
            { RipMagOption.ParityOdd, "Odd" },
            { RipMagOption.Size4, "4" },
            { RipMagOption.Size5, "5" },
            { RipMagOption.Size7, "7" },
            { RipMagOption.Size8, "8" },
            { RipMagOption.OffsetNull, "Null" },
            { RipMagOption.OffsetSpace, "Space" },
            { RipMagOption.OffsetZero, "Zero" },
            { RipMagOption.Density128, "128" },
            { RipMagOption.Density210, "210" },
            { RipMagOption.Density75, "75" },
            { RipMagOption.CheckBoxFalse, "false" },
            { RipMagOption.CheckBoxTrue, "true" }
        };

        /// <summary>
        /// The text here matches each enum member name exactly, including underscores. Reverse
        /// lookup is case-sensitive, so "ymcko_half" or "YMCKO_Half " with a trailing space returns
        /// false.
        /// </summary>
        private static readonly Dictionary<RipRibbonName, string> _ribbonName = new Dictionary<RipRibbonName, string>()
        {
            {RipRibbonName.BO, "BO"},
            {RipRibbonName.DURABLE_YMCKI, "DURABLE_YMCKI"},
            {RipRibbonName.KI, "KI"},
            {RipRibbonName.KO, "KO" },
            {RipRibbonName.KPremium, "KPremium" },
            {RipRibbonName.KStandard, "KStandard" },
            {RipRibbonName.Metalic, "Metalic" },
            {RipRibbonName.MonoColor, "MonoColor" },
            {RipRibbonName.None, "None"},
            {RipRibbonName.YMC, "YMC"},
            {RipRibbonName.YMCBO, "YMCBO"},
            {RipRibbonName.YMCFK, "YMCFK" },
            {RipRibbonName.YMCFKK, "YMCFKK" },
            {RipRibbonName.YMCFKO, "YMCFKO"},
            {RipRibbonName.YMCFKOK, "YMCFKOK"},
            {RipRibbonName.YMCI, "YMCI"},
            {RipRibbonName.YMCIKH, "YMCIKH"},
            {RipRibbonName.YMCK, "YMCK" },
            {RipRibbonName.YMCK_Half, "YMCK_Half" },
            {RipRibbonName.YMCKH , "YMCKH" },
            {RipRibbonName.YMCKI, "YMCKI"},
            {RipRibbonName.YMCKIKI, "YMCKIKI"},
            {RipRibbonName.YMCKK, "YMCKK"},
            {RipRibbonName.YMCKK_Half, "YMCKK_Half"},
            {RipRibbonName.YMCKO, "YMCKO"},
            {RipRibbonName.YMCKO_Half, "YMCKO_Half" },
            {RipRibbonName.YMCKOK, "YMCKOK"},
            {RipRibbonName.YMCKOK_Half, "YMCKOK_Half"},
            { RipRibbonName.YMCKOKO_Half, "YMCKOKO_Half" }
        };

        /// <summary>
        /// Maps the enum to the text for its panel colour. "None" is its own entry, so it resolves
        /// to RipPanelColor.None rather than failing.
        /// </summary>
        private static readonly Dictionary<RipPanelColor, string> _panelColor = new Dictionary<RipPanelColor, string>()
        {
            { RipPanelColor.None, "None" },
            { RipPanelColor.Yellow, "Yellow" },
            { RipPanelColor.Magenta, "Magenta" },
            { RipPanelColor.Cyan, "Cyan" },
            { RipPanelColor.Black, "Black" },
            { RipPanelColor.Fluorescent, "Fluorescent" },
            { RipPanelColor.Scramble, "Scramble" },
            { RipPanelColor.Icc, "Icc" }
        };

        /// <summary>
        /// Each panel composition enum maps to a string equal to its member name, such as "DyeSub"
        /// or "ReWritable".
        /// </summary>
        private static readonly Dictionary<RipPanelComposition, string> _panelComposition = new Dictionary<RipPanelComposition, string>()
        {
            { RipPanelComposition.DyeSub, "DyeSub" },
            { RipPanelComposition.Resin, "Resin" },
            { RipPanelComposition.HeatSeal, "HeatSeal" },
            { RipPanelComposition.Inhibit, "Inhibit" },
            { RipPanelComposition.ExclusionArea, "ExclusionArea" },
            { RipPanelComposition.Overlay, "Overlay" },
            { RipPanelComposition.ReWritable, "ReWritable" }
        };

        /// <summary>
        /// Only two options exist, so any text other than "Split" or "Half" fails the reverse
        /// lookup.
        /// </summary>
        private static readonly Dictionary<RipPanelOption, string> _panelOption = new Dictionary<RipPanelOption, string>()
        {
            { RipPanelOption.Split, "Split" },
            { RipPanelOption.Half, "Half" }
        };

        /// <summary>
        /// Holds two entries, and both directions of lookup are provided for this enum below.
        /// </summary>
        private static readonly Dictionary<RipResinDither, string> _ditherOption = new Dictionary<RipResinDither, string>()
        {
            { RipResinDither.Graphics, "Graphics" },
            { RipResinDither.Photos, "Photos" }
        };

        /// <summary>
        /// Maps each transfer-film enum to its film name. "None" is listed, so an empty film choice
        /// still has text to read and write.
        /// </summary>
        private static readonly Dictionary<RipXferFilmName, string> _xferFilmName = new Dictionary<RipXferFilmName, string>()
        {
            { RipXferFilmName.None, "None" },
            { RipXferFilmName.Clear, "Clear" },
            { RipXferFilmName.Holographic, "Holographic" },
            { RipXferFilmName.DurableClear, "DurableClear" },
            { RipXferFilmName.DurableHolographic, "DurableHolographic" }
        };

        /// <summary>
        /// The text equals the member names, so the vendor-style names must match character for
        /// character in both directions.
        /// </summary>
        private static readonly Dictionary<RipCardType, string> _cardType = new Dictionary<RipCardType, string>()
        {
            { RipCardType.GarderioUltraCardPremium, "GarderioUltraCardPremium" },
            { RipCardType.GarderioUltraCard, "GarderioUltraCard" },
            { RipCardType.GarderioUltraCardPC, "GarderioUltraCardPC" },
            { RipCardType.HIDTechCardComposite, "HIDTechCardComposite" },
            { RipCardType.HIDTechCardPVC, "HIDTechCardPVC" }
        };

        /// <summary>
        /// Unlike most tables, this text differs from the member names: Dwell maps to "DwellTime",
        /// Dwell2 to "DwellTime2" and Temp to "Temperature". These are the same property names used
        /// under the Flattener and ImageTransfer categories in _schema.
        /// </summary>
        private static readonly Dictionary<RipMediaDefault, string> _mediaDefault = new Dictionary<RipMediaDefault, string>()
        {
            { RipMediaDefault.Dwell, "DwellTime" },
            { RipMediaDefault.Dwell2, "DwellTime2" },
            { RipMediaDefault.Temp, "Temperature" },
            { RipMediaDefault.Delay, "Delay" }
        };

        /// <summary>
        /// "ICC1" and "ICC2" are uppercase, so "icc1" does not match.
        /// </summary>
        private static readonly Dictionary<RipColorMatch, string> _colorMatch = new Dictionary<RipColorMatch, string>()
        {
            { RipColorMatch.None, "None" },
            { RipColorMatch.ICC1, "ICC1" },
            { RipColorMatch.ICC2, "ICC2" }
        };

        /// <summary>
        /// Stores both names as given, with no checks, so null or empty text would be kept and
        /// later handed out by FindPropSchema.
        /// </summary>
        public RipXmlSchema(string category, string property)
        {
            Category = category;
            Property = property;
        }

        private RipXmlSchema()
        {
        }

        /// <summary>
        /// Category and Property are private, so outside code reaches them only through
        /// FindPropSchema.
        /// </summary>
        private string Category { get; set; }
        private string Property { get; set; }

        /// <summary>
        /// On a hit, copies both names into the ref arguments and returns true. For example,
        /// RipProps.XferDwellTime2 yields "ImageTransfer" and "DwellTime2". On a miss, returns
        /// false and leaves both arguments untouched, so values the caller set beforehand act as
        /// defaults.
        /// </summary>
        public static bool FindPropSchema(RipProps eProp, ref string category, ref string property)
        {
            var bReturn = false;
            // Checking the key first keeps the two indexer reads below from throwing
            // KeyNotFoundException.
            if (_schema.ContainsKey(eProp))
            {
                category = _schema[eProp].Category;
                property = _schema[eProp].Property;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// ContainsValue scans every value, then First scans again to find the matching key, so the
        /// cost grows with table size. Comparison is ordinal and case-sensitive: "Custom" gives
        /// RipForms.Custom, but "custom" returns false and leaves eForm unchanged.
        /// </summary>
        public static bool FindEnumFromName(ref RipForms eForm, string strFormName)
        {
            var bReturn = false;
            if (_forms.ContainsValue(strFormName))
            {
                // First cannot throw here, because ContainsValue has just found a match using the
                // same default string equality that == applies.
                eForm = _forms.First(x => x.Value == strFormName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// The argument order is reversed from FindEnumFromName: the ref string comes first and the
        /// enum second. An enum value cast from an integer that has no entry returns false and
        /// leaves strFormName unchanged.
        /// </summary>
        public static bool FindNameFromEnum(ref string strFormName, RipForms eForm)
        {
            var bReturn = false;
            if (_forms.ContainsKey(eForm))
            {
                strFormName = _forms[eForm];
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "FirstAvailable" gives RipInputHopper.FirstAvailable. Unknown text such as "Hopper3"
        /// returns false, and eInput keeps its previous value.
        /// </summary>
        public static bool FindEnumFromName(ref RipInputHopper eInput, string strInputName)
        {
            var bReturn = false;
            if (_inputHoppers.ContainsValue(strInputName))
            {
                eInput = _inputHoppers.First(x => x.Value == strInputName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Gives the hopper text for an enum value, for example Hopper2 becomes "Hopper2". Returns
        /// false only for a value not in _inputHoppers.
        /// </summary>
        public static bool FindNameFromEnum(ref string strInputName, RipInputHopper eInput)
        {
            var bReturn = false;
            if (_inputHoppers.ContainsKey(eInput))
            {
                strInputName = _inputHoppers[eInput];
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "None" gives RipLamination.None, which is a real result with a true return. It is
        /// distinct from the false return for unmatched text, which leaves eLam unchanged.
        /// </summary>
        public static bool FindEnumFromName(ref RipLamination eLam, string strLamName)
        {
            var bReturn = false;
            if (_lamination.ContainsValue(strLamName))
            {
                eLam = _lamination.First(x => x.Value == strLamName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Gives the lamination text for the enum, so Lam1 becomes "Lam1". Returns false only when
        /// the value has no entry.
        /// </summary>
        public static bool FindNameFromEnum(ref string strLamName, RipLamination eLam)
        {
            var bReturn = false;
            if (_lamination.ContainsKey(eLam))
            {
                strLamName = _lamination[eLam];
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Numbers are compared as text, so "2750" gives Coercivity2750, but "02750" or "2750.0"
        /// return false. "Even" gives ParityEven and "false" gives CheckBoxFalse, because every
        /// magnetic option group shares this table.
        /// </summary>
        public static bool FindEnumFromName(ref RipMagOption eMag, string strMagName)
        {
            var bReturn = false;
            if (_magOptions.ContainsValue(strMagName))
            {
                eMag = _magOptions.First(x => x.Value == strMagName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "YMCKO_Half" gives RipRibbonName.YMCKO_Half. Any difference in case, spacing or
        /// underscores returns false with eOption unchanged.
        /// </summary>
        public static bool FindEnumFromName(ref RipRibbonName eOption, string strName)
        {
            var bReturn = false;
            if (_ribbonName.ContainsValue(strName))
            {
                eOption = _ribbonName.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "Icc" gives RipPanelColor.Icc. The text must use that exact mixed case, unlike "ICC1" in
        /// _colorMatch.
        /// </summary>
        public static bool FindEnumFromName(ref RipPanelColor eOption, string strName)
        {
            var bReturn = false;
            if (_panelColor.ContainsValue(strName))
            {
                eOption = _panelColor.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Only "Split" and "Half" succeed. Everything else leaves eOption as the caller set it.
        /// </summary>
        public static bool FindEnumFromName(ref RipPanelOption eOption, string strName)
        {
            var bReturn = false;
            if (_panelOption.ContainsValue(strName))
            {
                eOption = _panelOption.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "Photos" gives RipResinDither.Photos. Unmatched text returns false without writing
        /// eOption.
        /// </summary>
        public static bool FindEnumFromName(ref RipResinDither eOption, string strName)
        {
            var bReturn = false;
            if (_ditherOption.ContainsValue(strName))
            {
                eOption = _ditherOption.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Gives the dither text for the enum, so Graphics becomes "Graphics". Paired with the
        /// overload above, text survives a round trip whenever it is one of the two entries.
        /// </summary>
        public static bool FindNameFromEnum(ref string strName, RipResinDither eOption)
        {
            var bReturn = false;
            if (_ditherOption.ContainsKey(eOption))
            {
                strName = _ditherOption[eOption];
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Writes the text shown for the option. CheckBoxTrue becomes lowercase "true", and
        /// Coercivity300 becomes "300". A value outside _magOptions returns false and keeps
        /// strMagOption.
        /// </summary>
        public static bool FindNameFromEnum(ref string strMagOption, RipMagOption eMag)
        {
            var bReturn = false;
            if (_magOptions.ContainsKey(eMag))
            {
                strMagOption = _magOptions[eMag];
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "HeatSeal" gives RipPanelComposition.HeatSeal. A lookup walks at most seven entries
        /// twice.
        /// </summary>
        public static bool FindEnumFromName(ref RipPanelComposition eOption, string strName)
        {
            var bReturn = false;
            if (_panelComposition.ContainsValue(strName))
            {
                eOption = _panelComposition.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// "DurableHolographic" gives RipXferFilmName.DurableHolographic. Partial text such as
        /// "Holographic " with a trailing space does not match.
        /// </summary>
        public static bool FindEnumFromName(ref RipXferFilmName eOption, string strName)
        {
            var bReturn = false;
            if (_xferFilmName.ContainsValue(strName))
            {
                eOption = _xferFilmName.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Case-sensitive, exact comparison against the five card-type names. On failure eOption is
        /// not written.
        /// </summary>
        public static bool FindEnumFromName(ref RipCardType eOption, string strName)
        {
            var bReturn = false;
            if (_cardType.ContainsValue(strName))
            {
                eOption = _cardType.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// This returns the card type name. It is left unchanged when the type has no entry.
        /// </summary>
        public static bool FindNameFromEnum(ref string strCardTypeName, RipCardType eOption)
        {
            var bReturn = false;
            if (_cardType.ContainsKey(eOption))
            {
                strCardTypeName = _cardType[eOption];
                bReturn = true;
            }

            return bReturn;
        }
 
        /// <summary>
        /// "None" gives RipColorMatch.None. "ICC2" gives ICC2, and "Icc2" returns false.
        /// </summary>
        public static bool FindEnumFromName(ref RipColorMatch eOption, string strName)
        {
            var bReturn = false;
            if (_colorMatch.ContainsValue(strName))
            {
                eOption = _colorMatch.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Gives "None", "ICC1" or "ICC2" for the matching enum. Returns false and leaves strName
        /// unchanged for any other value.
        /// </summary>
        public static bool FindNameFromEnum(ref string strName, RipColorMatch eOption)
        {
            var bReturn = false;
            if (_colorMatch.ContainsKey(eOption))
            {
                strName = _colorMatch[eOption];
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// The input must be the property-style text, not the member name: "DwellTime" gives
        /// RipMediaDefault.Dwell, and "Temperature" gives Temp. Passing "Dwell" or "Temp" returns
        /// false.
        /// </summary>
        public static bool FindEnumFromName(ref RipMediaDefault eOption, string strName)
        {
            var bReturn = false;
            if (_mediaDefault.ContainsValue(strName))
            {
                eOption = _mediaDefault.First(x => x.Value == strName).Key;
                bReturn = true;
            }

            return bReturn;
        }
    }
}
