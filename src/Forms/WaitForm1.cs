/*
 * Wait form used by the splash screen manager. Caption and description set through the manager go
 * to the base form and are also copied onto the progress panel, whose height adjusts to the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;   
 
using DevExpress.XtraEditors;   
using DevExpress.XtraWaitForm;   
 
namespace ZalbeVex.Forms {   
 
public partial class WaitForm1 : WaitForm {   
        public WaitForm1() {
            InitializeComponent();
            this.progressPanel1.AutoHeight = true;
        }   
 
        public override void SetCaption(string caption) {   
            base.SetCaption(caption);   
            this.progressPanel1.Caption = caption;   
        }   
        public override void SetDescription(string description) {   
            base.SetDescription(description);   
            this.progressPanel1.Description = description;   
        }   
        public override void ProcessCommand(Enum cmd, object arg) {   
            base.ProcessCommand(cmd, arg);   
        }   
    }   
}
