/*
 * Shows an error or success message box. Show sets the text, the close button's visibility and a
 * CSS class named after the message type, and marks the box as shown. Page_Load hides the box
 * unless that flag is already set. When ShowCloseButton is true, it also adds a client-side click
 * that hides the box by its ClientID.
 */
using System;
using System.Web.UI;


    public partial class Message : UserControl
    {
        #region Enum

        public enum MessageType
        {
            Error = 1,
            Success = 2
        }

        #endregion

        #region Property

        public bool ShowCloseButton { get; set; }

        /// <summary>
        /// A plain field, not view state, so it starts false on every request.
        /// </summary>
        private bool isShown;

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Visibility follows isShown as it stands when Page_Load runs.
            if (!isShown)
            {
                MessageBox.Visible = false;
            }
            else
            {
                MessageBox.Visible = true;
            }

            if (ShowCloseButton)
            {
                // Uses the rendered ClientID, so hiding works in the browser without a postback.
                CloseButton.Attributes.Add("onclick", "document.getElementById('" + MessageBox.ClientID +
                                                      "').style.display = 'none'");
            }
        }

        #endregion

        #region Methods

        public void Show(MessageType Type, string strMessage)
        {
            // Values outside Error and Success fall through and change nothing.
            switch (Type)
            {
                case MessageType.Error:
                    this.MessageBox.Visible = true;
                    this.ShowMessage(MessageType.Error, strMessage);
                    break;
                case MessageType.Success:
                    this.MessageBox.Visible = true;
                    this.ShowMessage(MessageType.Success, strMessage);
                    break;
            }
        }

        private void ShowMessage(MessageType messageType, string message)
        {
            CloseButton.Visible = ShowCloseButton;
            litMessage.Text = message;
            isShown = true;
            // The class is the lowercased enum name, so Error gives "error" and Success gives
            // "success".
            MessageBox.CssClass = messageType.ToString().ToLower();
            Visible = true;
        }

        #endregion
    }
