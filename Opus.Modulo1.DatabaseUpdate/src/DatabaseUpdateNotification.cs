/*
 * Shows a fixed-size, centered dialog with a fixed explanatory label above a read-only,
 * non-wrapping memo that lists the lines given to AgregarNotificaciones, and closes it when Cerrar
 * is clicked. Callers create the form, pass the lines, then show it modally.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Opus.Modulo1.DatabaseUpdate
{
	public class DatabaseUpdateNotification : XtraForm
	{
		public DatabaseUpdateNotification()
		{
			// Este llamado es requerido por el Diseñador.
			InitializeComponent();
		}

		/// <summary>
		/// Replaces the memo's whole content rather than appending, one array element per line; the
		/// Courier New font keeps space-padded columns aligned.
		/// </summary>
		public  void AgregarNotificaciones ( string[] mensaje)
		{
			this.memoEditNotificaciones.Lines = mensaje;
		}

		/// <summary>
		/// Wired to buttonCerrar.Click in InitializeComponent.
		/// </summary>
		void ButtonCerrarClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSeparador = new DevExpress.XtraEditors.LabelControl();
			this.buttonCerrar = new DevExpress.XtraEditors.SimpleButton();
			this.labelNotificacion = new DevExpress.XtraEditors.LabelControl();
			this.memoEditNotificaciones = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditNotificaciones.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelSeparador
			// 
			this.labelSeparador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSeparador.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelSeparador.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.labelSeparador.LineVisible = true;
			this.labelSeparador.Location = new System.Drawing.Point(12, 255);
			this.labelSeparador.Name = "labelSeparador";
			this.labelSeparador.Size = new System.Drawing.Size(448, 19);
			this.labelSeparador.TabIndex = 0;
			// 
			// buttonCerrar
			// 
			this.buttonCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCerrar.Location = new System.Drawing.Point(385, 280);
			this.buttonCerrar.Name = "buttonCerrar";
			this.buttonCerrar.Size = new System.Drawing.Size(75, 23);
			this.buttonCerrar.TabIndex = 1;
			this.buttonCerrar.Text = "Cerrar";
			this.buttonCerrar.Click += new System.EventHandler(this.ButtonCerrarClick);
			// 
			// labelNotificacion
			// 
			this.labelNotificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelNotificacion.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelNotificacion.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelNotificacion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelNotificacion.Location = new System.Drawing.Point(12, 12);
			this.labelNotificacion.Name = "labelNotificacion";
			this.labelNotificacion.Size = new System.Drawing.Size(448, 34);
			this.labelNotificacion.TabIndex = 2;
			this.labelNotificacion.Text = "Como consecuencia de la actualización del sistema, algunos insumos han cambiado " +
				"de clave. A continuación se muestran los cambios realizados.";

			// 
			// memoEditNotificaciones
			// 
			this.memoEditNotificaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right))));
			this.memoEditNotificaciones.Location = new System.Drawing.Point(12, 52);
			this.memoEditNotificaciones.Name = "memoEditNotificaciones";
			this.memoEditNotificaciones.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.memoEditNotificaciones.Properties.Appearance.Options.UseFont = true;
			this.memoEditNotificaciones.Properties.ReadOnly = true;
			this.memoEditNotificaciones.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.memoEditNotificaciones.Properties.WordWrap = false;

			this.memoEditNotificaciones.Size = new System.Drawing.Size(448, 197);
			this.memoEditNotificaciones.TabIndex = 3;
			// 
			// DatabaseUpdateNotification
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(472, 315);

			this.Controls.Add(this.memoEditNotificaciones);
			this.Controls.Add(this.labelNotificacion);
			this.Controls.Add(this.buttonCerrar);
			this.Controls.Add(this.labelSeparador);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.Name = "DatabaseUpdateNotification";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OPUS Actualización de base de datos";
			((System.ComponentModel.ISupportInitialize)(this.memoEditNotificaciones.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelSeparador;
		private DevExpress.XtraEditors.SimpleButton buttonCerrar;
		private DevExpress.XtraEditors.LabelControl labelNotificacion;
		private DevExpress.XtraEditors.MemoEdit memoEditNotificaciones;
	}
}
