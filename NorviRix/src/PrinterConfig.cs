/*
 * Holds one printer's settings: a model name and printer name fixed at construction, and eight
 * switches. Four switches choose which event kinds (error, warning, information, password) are
 * logged, and four choose which of them raise desktop alerts. The two name properties are marked
 * Browsable(false), so property browsers hide them. The switches are grouped by the Category
 * strings "LogOptions" and "DesktopAlert". If these properties are wrapped by
 * GlobalizedPropertyDescriptor, those strings also serve as the default resource keys for their
 * category labels.
 */
using System.ComponentModel;

namespace NorviRix
{
    public class PrinterConfig : GlobalizedObject
    {

        private string _modelName = "";
        private string _printerName = "";


        /// <summary>
        /// All switches default to true, but only the private constructor leaves these defaults in
        /// place.
        /// </summary>
        bool _logError = true;
        bool _logWarning = true;
        bool _logInformation = true;
        bool _logPassword = true;

        bool _alertError = true;
        bool _alertWarning = true;
        bool _alertInformation = true;
        bool _alertPassword = true;

        /// <summary>
        /// Read-only from outside, so the model name cannot change after construction.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ModelName
        {
            get { return _modelName; }
        }

        [System.ComponentModel.Browsable(false)]
        public string PrinterName
        {
            get { return _printerName; }
        }

        /// <summary>
        /// With no GlobalizedPropertyAttribute, "LogOptions" is both the grouping label and the
        /// resource key tried when the category is localized.
        /// </summary>
        [System.ComponentModel.Category("LogOptions")]
        public bool LogError
        {
            get { return _logError; }
            set { _logError = value; }
        }

        [System.ComponentModel.Category("LogOptions")]
        public bool LogWarning
        {
            get { return _logWarning; }
            set { _logWarning = value; }
        }

        [System.ComponentModel.Category("LogOptions")]
        public bool LogInformation
        {
            get { return _logInformation; }
            set { _logInformation = value; }
        }

        [System.ComponentModel.Category("LogOptions")]
        public bool LogPassword
        {
            get { return _logPassword; }
            set { _logPassword = value; }
        }

        /// <summary>
        /// "DesktopAlert" groups the four alert switches apart from the log switches in a
        /// categorized view.
        /// </summary>
        [System.ComponentModel.Category("DesktopAlert")]
        public bool AlertError
        {
            get { return _alertError; }
            set { _alertError = value; }
        }

        [System.ComponentModel.Category("DesktopAlert")]
        public bool AlertWarning
        {
            get { return _alertWarning; }
            set { _alertWarning = value; }
        }

        [System.ComponentModel.Category("DesktopAlert")]
        public bool AlertInformation
        {
            get { return _alertInformation; }
            set { _alertInformation = value; }
        }

        [System.ComponentModel.Category("DesktopAlert")]
        public bool AlertPassword
        {
            get { return _alertPassword; }
            set { _alertPassword = value; }
        }

        /// <summary>
        /// Takes every value in the same order as the fields. After construction the switches can
        /// still change through their setters, but the two names cannot.
        /// </summary>
        public PrinterConfig(
			string modelName,
			string printerName,
			bool logError,
			bool logWarning,
			bool logInformation,
			bool logPassword,
			bool alertError,
			bool alertWarning,
			bool alertInformation,
			bool alertPassword
            )
        {
            _modelName = modelName;
            _printerName = printerName;
            _logError = logError;
            _logWarning = logWarning;
            _logInformation = logInformation;
            _logPassword = logPassword;
            _alertError = alertError;
            _alertWarning = alertWarning;
            _alertInformation = alertInformation;
            _alertPassword = alertPassword;
        }

        /// <summary>
        /// Leaves both names empty and all eight switches true.
        /// </summary>
        private PrinterConfig()
        {
        }
    }
}
