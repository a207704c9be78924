using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BririRo.CorePlugins.Gui;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Layer manager listing the widgets of the active design.
    /// </summary>
    internal class WidgetsCollectionControl : Form
    {
        private static WidgetsCollectionControl instance = null;
        private readonly BririRo.CorePlugins.Gui.DesignerSurface designerSurface;

        private Design design;
        #region Added

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion
        #region Controls

        private Panel panelLayers;

        #endregion

        /// <summary>
        /// Constructor: the layer manager of the designer surface that opens it.
        /// </summary>
        public WidgetsCollectionControl(BririRo.CorePlugins.Gui.DesignerSurface designerSurface)
        {
            this.designerSurface = designerSurface;
            // Layout window and initialize variables and controls
            this.InitializeComponent();

            instance = this;

            // Add all widget controls
            LoadWidgets(designerSurface.ActiveDesign);

            // Register for notifications
            designerSurface.ActiveDesignSet += delegate (CoreEvent e)
            {
                // Reloads for the newly active design, so the layer list follows design switches.
                LoadWidgets((e as DesignerSurface.ActiveDesignSetEvent).designerSurface.ActiveDesign);
            };

            designerSurface.WidgetSelected += WidgetsSelected;

            // These handlers are static events on Design, so one subscription sees every design.
            Design.NewWidgetAdded += new CoreEventHandler(NewWidgetAdded);
            Design.WidgetDeleted += new CoreEventHandler(WidgetDeleted);
            Design.NameChanged += new CoreEventHandler(NameChanged);
            Design.WidgetsSelected += new CoreEventHandler(WidgetsSelected);
        }

        #region Event Handlers
        private void NewWidgetAdded(CoreEvent e)
        {
            NewWidgetAddedEvent ne = e as NewWidgetAddedEvent;

            // The list holds the added widget itself, so reference matches find its control.
            AddWidget(ne.widget);
        }

        private void WidgetDeleted(CoreEvent e)
        {
            WidgetDeletedEvent de = e as WidgetDeletedEvent;

            RemoveWidget(de.widget);
        }

        private void NameChanged(CoreEvent e)
        {
            // A rename triggers a full reload, which keeps live controls and adds only missing
            // ones.
            LoadWidgets(design);
        }

        private void WidgetsSelected(CoreEvent e)
        {
            // With several widgets selected, the last one that has a control decides the scroll
            // position.
            foreach (BaseWidget widget in Design.selectedWidgets)
            {
                Control c = panelLayers.Controls.OfType<WidgetControl>().FirstOrDefault(control => control.Widget == widget);

                if (c != null)
                {
                    // Each layer row counts as 55 pixels, less 20 for context, clamped to the
                    // scroll range; index 3 scrolls to 145.
                    panelLayers.VerticalScroll.Value = Math.Min(panelLayers.VerticalScroll.Maximum, Math.Max(panelLayers.VerticalScroll.Minimum, panelLayers.Controls.GetChildIndex(c) * 55 - 20));
                }
            }
        }
        #endregion

        public static WidgetsCollectionControl Instance
        {
            get { return instance; }
        }

        public Design Design
        {
            set
            {
                // A null value is ignored, leaving the previous design, width and title in place.
                if (value != null)
                {
                    design = value;

                    Width = 200;

                    // The title shows the design's file name, such as "a.svd - Layer Manager".
                    Text = string.Format("{0} - Layer Manager", value.FileName);
                }
            }

            get
            {
                return design;
            }
        }

        #region Operations

        /// <summary>
        /// Make sure the form is cleaned up when its closed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Design.NewWidgetAdded -= new CoreEventHandler(NewWidgetAdded);
            Design.WidgetDeleted -= new CoreEventHandler(WidgetDeleted);
            Design.NameChanged -= new CoreEventHandler(NameChanged);
            Design.WidgetsSelected -= new CoreEventHandler(WidgetsSelected);

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Remove WidgetControl for specified widget
        /// </summary>
        /// <param name="widget"></param>
        private void RemoveWidget(BaseWidget widget)
        {
            for (int i = 0; i < panelLayers.Controls.Count; i++)
            {
                if (panelLayers.Controls[i] is WidgetControl ctrl)
                {
                    // Matches by reference; only the first matching control is removed, then the
                    // loop stops.
                    if (ctrl.Widget == widget)
                    {
                        panelLayers.Controls.Remove(ctrl);

                        panelLayers.Invalidate();

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Add WidgetControl for specified widget
        /// </summary>
        /// <param name="widget"></param>
        private void AddWidget(BaseWidget widget)
        {
            WidgetControl control = new WidgetControl();

            control.Widget = widget;
            control.Clicked += new EventHandler(this.control_Clicked);

            panelLayers.Controls.Add(control);
        }

        /// <summary>
        /// Load all widgets for the current design
        /// </summary>
        private void LoadWidgets(Design d)
        {
            //Only remove dead controls
            for (int i = panelLayers.Controls.Count - 1; i >= 0; i--)
            {
                // Walks backwards so RemoveAt does not shift controls still to be checked; a
                // control is dead once disposed or once its widget has no design.
                if (panelLayers.Controls[i] is WidgetControl ctrl && (ctrl.IsDisposed || ctrl.Widget.Design == null))
                {
                    ctrl.Dispose();
                    panelLayers.Controls.RemoveAt(i);
                }
            }

            //Add missing  widgets
            foreach (BaseWidget widget in d.Widgets)
            {
                //Check if a control is already present
                if (!panelLayers.Controls.OfType<WidgetControl>().Any(existingControl => existingControl.Widget == widget))
                {
                    // Adds the widget itself, so the reference check above matches it on a later
                    // reload.
                    AddWidget(widget);
                }
            }
        }

        #endregion

        #region listWidgets events

        // Called when user clicks a widget control
        private void control_Clicked(object sender, EventArgs e)
        {
            if (sender is WidgetControl ctrl)
            {
                // Clearing the selection first makes the click a single selection of that layer.
                design.DeselectAllWidgets();

                design.selectedWidgets.Add(ctrl.Widget);

                // Raising the event lets the surface and this list react to the new selection.
                design.OnWidgetsSelected(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
