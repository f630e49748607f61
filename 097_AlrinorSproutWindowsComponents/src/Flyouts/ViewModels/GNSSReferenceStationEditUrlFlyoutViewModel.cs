/*
 * Edits a GNSS reference station URL expression in a flyout and checks it as it is typed. Each
 * read of Preview runs the parser on UrlExpression with the current time as a GPSTime, tries to
 * make an absolute Uri from the result, and sets IsValid from that attempt. The accept command can
 * run only while IsValid is true. Setting UrlExpression raises change notices for Preview and
 * PreviewLink, so a bound view reads them again, which reruns the parse. The IDataErrorInfo
 * indexer reports an error for UrlExpression when Preview is null, and OnOk keeps the current
 * expression as the value that OnCancel restores.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Properties;

    public sealed class GNSSReferenceStationEditUrlFlyoutViewModel : Screen, IConditionalAcceptFlyoutViewModel, IDataErrorInfo
    {
        private string expression;
        private string initialUrl;
        private bool isValid;

        private readonly ICommand acceptCommand;
        private readonly ICommand cancelCommand;
        private readonly GNSSReferenceStationUrlParser parser;

        private GNSSReferenceStationViewModel referenceStationViewModel;

        public GNSSReferenceStationEditUrlFlyoutViewModel()
        {
            // CanExecute reads IsValid, which changes only as a side effect of reading Preview, so
            // it stays false until Preview has been read at least once.
            acceptCommand = new DelegateCommand(OnOk, (_) => IsValid);
            cancelCommand = new DelegateCommand(OnCancel);

            parser = new GNSSReferenceStationUrlParser();

            DisplayName = Resources.Flyout_EditUrlTitle;
            DisplayImageKey = "pack://application:,,,/Alrinor.Sprout.Windows.Components;component/Resources/Images/web.png";
        }

        public GNSSReferenceStationEditUrlFlyoutViewModel(string url) : this()
        {
            this.initialUrl = url;
            UrlExpression = url;
        }

        public ICommand AcceptCommand
        {
            get { return acceptCommand; }
        }

        public ICommand CancellationCommand
        {
            get { return cancelCommand; }
        }

        public string Error
        {
            get { return string.Empty; }
        }

        public bool HasErrors
        {
            get { return false; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set
            {
                isValid = value;
                this.NotifyOfPropertyChange("IsValid");
            }
        }

        public GNSSReferenceStationUrlParser Parser
        {
            get { return parser; }
        }

        public Uri Preview
        {
            get
            {
                // The parse runs again on every read with the current local time, so two reads can
                // give different URLs, and PreviewLink and the indexer each trigger their own
                // parse.
                var parsedUrl = parser.Parse(UrlExpression, new Alrinor.Sprout.Math.Units.GPSTime(DateTime.Now));
                Uri uri;
                IsValid = Uri.TryCreate(parsedUrl, UriKind.Absolute, out uri);
                return uri;
            }
        }

        public Uri PreviewLink
        {
            get
            {
                if (Preview == null)
                {
                    return null;
                }

                // A relative reference that starts with "?" keeps the base path and replaces only
                // the query, so a base with path /a/b and query x=1 gives path /a/b with query
                // face=1.
                return new Uri(Preview, "?face=1");
            }
        }

        public GNSSReferenceStationViewModel ReferenceStationViewModel
        {
            get { return referenceStationViewModel; }
            set
            {
                referenceStationViewModel = value;
            }
        }

        public string UrlExpression
        {
            get { return expression; }
            set
            {
                // An equal value returns early, so no notices are raised and the view does not
                // parse again.
                if (expression == value)
                {
                    return;
                }

                expression = value;
                this.NotifyOfPropertyChange("UrlExpression");
                this.NotifyOfPropertyChange("Preview");
                this.NotifyOfPropertyChange("PreviewLink");
            }
        }

        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                if (columnName == "UrlExpression")
                {
                    if (Preview == null)
                    {
                        result = Resources.GNSS_ReferenceStation_URI_Error;
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
                return result;
            }
        }

        public void OnCancel(object o)
        {
            UrlExpression = initialUrl;
        }

        public void OnOk(object o)
        {
            initialUrl = UrlExpression;
        }
    }
}
