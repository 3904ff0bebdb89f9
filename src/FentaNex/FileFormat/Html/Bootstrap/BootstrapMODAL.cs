/*
 * Generates a Bootstrap modal dialog as three nested DIVs: an outer modal DIV with the ID and ARIA
 * attributes, a dialog DIV with the caller's Class and role "document", and a modal-content DIV
 * holding a header and a body. Each inner level is rendered to an HTML string first and set as its
 * parent's InnerHTML, so the markup is built inside out. The header holds an H5 title and a close
 * button, and the body holds the caller's InnerHTML. OuterHTML rebuilds the whole tree on every
 * read, so it reflects property changes made after construction.
 */
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.Collections.Generic;
using System;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapMODAL
    {
        /// <summary>
        /// Set only by the constructor and placed on the outermost DIV.
        /// </summary>
        public string ID { get; }
        public string Class { get; set; }

        public string DialogTitle { get; set; }

        public string InnerHTML { get; set; }

        public BootstrapMODAL(string strID)
        {
            this.ID = strID;
        }

        public string OuterHTML
        {
            get
            {
                DIV div = this.CreateDIV();
                return div.OuterHTML;
            }
        }

        public DIV CreateDIV()
        {
            DIV divModalContent = new DIV(null, null, null)
            {
                Class = "modal-content",
                InnerHTML = this.ModalHeader() + this.ModalBody()
            };

            // No class is added here, so any Bootstrap dialog classes on this level come only from
            // the caller's Class.
            DIV divMainDialog = new DIV(null, null, null)
            {
                Class = this.Class,
                Role = "document",
                InnerHTML = divModalContent.OuterHTML
            };

            // aria-labelledby uses the same literal that ModalHeader passes to the H5.
            DIV divMainModal = new DIV(this.ID, null, null)
            {
                Class = "modal",
                TabIndex = "-1",
                Role = "dialog",
                CustomAttributes = new SafeDictionary<string, string>()
                {
                    ["aria-labelledby"] = "exampleModalLabel",
                    ["aria-hidden"] = "true"
                },

                InnerHTML = divMainDialog.OuterHTML
            };

            return divMainModal;
        }

        private string ModalHeader()
        {
            DIV divHeader = new DIV(null, null, null)
            {
                Class = "modal-header",
                InnerHTML = new H5("exampleModalLabel")
                {
                    Class = "modal-title",
                    InnerHTML = this.DialogTitle

                }.OuterHTML
                + new BUTTON()
                {
                    // Type button keeps the close control from submitting an enclosing form;
                    // data-dismiss="modal" asks Bootstrap's script to hide the dialog.
                    Type = FileFormat.Html.Enum.EButtonType.button,
                    Class = "close",
                    CustomAttributes = new SafeDictionary<string, string>()
                    {
                        ["data-dismiss"] = "modal",
                        ["aria-label"] = "Close"
                    },
                    InnerHTML = new SPAN()
                    {
                        CustomAttributes = new SafeDictionary<string, string>()
                        {
                            ["aria-hidden"] = "true"
                        },
                        InnerHTML = "&times;"
                    }.OuterHTML

                }.OuterHTML
            };

            return divHeader.OuterHTML;
        }

        /// <summary>
        /// Wraps the caller's InnerHTML unchanged in a modal-body DIV.
        /// </summary>
        private String ModalBody()
        {
            return new DIV(null, null, null)
            {
                Class = "modal-body",
                InnerHTML = this.InnerHTML
            }.OuterHTML;
        }
    }
}
