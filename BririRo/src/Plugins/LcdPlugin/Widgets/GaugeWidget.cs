/*
 * Draws a numeric value as a gauge in one of two styles picked by GaugeType. DefaultSolid passes
 * the range, value, size and tick settings to LcdImage.BarGaugeFilled and draws the image it
 * returns. NeedleStyle draws optional tick spokes and a triangular needle that DrawPolygon turns
 * about the widget centre. Any other GaugeType draws nothing, and base.Render runs in every case.
 * Load and Save store NeedleLength under Length and GaugeType under Type.
 */
using System.Drawing;
using System.Xml;
using BririRo;

namespace BririRo.Plugins.LcdPlugin.Widgets
{
    class GaugeWidget : BaseNumericWidget
    {

        private bool _DrawTicks;
        private GaugeWidgetType _GaugeType;
        private float _Thickness;
        private int _TicksEvery;
        private double _Type2NeedleLength;
        private int _Type2Radius;
        private int _Type2Start;
        private Color color;


        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            return null;
        }

        public override string WidgetType
        {
            get { return "Gauge"; }
        }

        public override string WidgetTypeDescription
        {
            get { return "Gauge (version 16-12-17)"; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public bool DrawTicks
        {
            get { return _DrawTicks; }
            set { _DrawTicks = value; }
        }

        public double NeedleLength
        {
            get { return _Type2NeedleLength; }
            set { _Type2NeedleLength = value; }
        }

        public int Radius
        {
            get { return _Type2Radius; }
            set { _Type2Radius = value; }
        }

        public GaugeWidgetType GaugeType
        {
            get { return _GaugeType; }
            set { _GaugeType = value; }
        }

        public int Start
        {
            get { return _Type2Start; }
            set { _Type2Start = value; }
        }

        public float Thickness
        {
            get { return _Thickness; }
            set { _Thickness = value; }
        }

        public int TicksEvery
        {
            get { return _TicksEvery; }
            set { _TicksEvery = value; }
        }

        protected override void Load(XmlNode widgetNode)
        {
            base.Load(widgetNode);

            LcdConfigManager.LoadColor(widgetNode, "Color", ref color, SystemColors.Control);
            LcdConfigManager.LoadBool(widgetNode, "DrawTicks", ref _DrawTicks);
            // Radius is read as a double and truncated, so 35.7 loads as 35; Thickness below is
            // narrowed to float. Each local starts from the current field, so if LoadNumeric
            // leaves it untouched the field keeps its value.
            double radius = _Type2Radius;
            LcdConfigManager.LoadNumeric(widgetNode, "Radius", ref radius);
            _Type2Radius = (int)radius;
            LcdConfigManager.LoadInt(widgetNode, "Start", ref _Type2Start);
            double thickness = _Thickness;
            LcdConfigManager.LoadNumeric(widgetNode, "Thickness", ref thickness);
            _Thickness = (float)thickness;
            LcdConfigManager.LoadInt(widgetNode, "TicksEvery", ref _TicksEvery);
            LcdConfigManager.LoadNumeric(widgetNode, "Length", ref _Type2NeedleLength);
            // An int outside GaugeWidgetType is cast as it is, and Render then draws neither
            // style.
            int type = 0;
            LcdConfigManager.LoadInt(widgetNode, "Type", ref type);
            _GaugeType = (GaugeWidgetType)type;

        }

        public override void Save(XmlWriter writer)
        {
            base.Save(writer);

            LcdConfigManager.SaveColor(writer, "Color", Color);
            LcdConfigManager.SaveBool(writer, "DrawTicks", DrawTicks);
            // Radius and Thickness are written as numerics, matching the double reads in Load.
            LcdConfigManager.SaveNumeric(writer, "Radius", Radius);
            LcdConfigManager.SaveInt(writer, "Start", Start);
            LcdConfigManager.SaveNumeric(writer, "Thickness", Thickness);
            LcdConfigManager.SaveInt(writer, "TicksEvery", TicksEvery);
            LcdConfigManager.SaveNumeric(writer, "Length", NeedleLength);
            LcdConfigManager.SaveInt(writer, "Type", (int)GaugeType);
        }

        /// <summary>
        /// Builds a triangle whose tip lies fLength above the centre, in line with the left base
        /// corner, on a base 2*fThickness wide through the centre. It then rotates all three points
        /// about the centre and fills them.
        /// </summary>
        private void DrawPolygon(float fCenterX, float fCenterY, float fThickness, float fLength, Color color, float fRadians, Graphics g)
        {
            //centre point
            PointF p = new PointF(fCenterX, fCenterY);

            //create a polygon that represents this needle

            //first the top point of the polygon
            PointF top = new PointF(fCenterX - fThickness, fCenterY - fLength);

            //next the left point
            PointF left = new PointF(fCenterX - fThickness, fCenterY);




            //next the right point
            PointF right = new PointF(fCenterX + fThickness, fCenterY);

            //create an array of these points
            PointF[] ptArray = { top, left, right };


            //origin of rotation is central point and M11 stores the cos(fRadians) - M12 stores sin(fRadians)
            float cosRadians = (float)System.Math.Cos(fRadians);
            float sinRadians = (float)System.Math.Sin(fRadians);
            // With these offsets the centre maps to itself. In screen coordinates a zero angle
            // keeps the tip straight up and positive angles turn it clockwise, the same way the
            // tick spokes in RenderType2 run.
            System.Drawing.Drawing2D.Matrix translateMatrix = new System.Drawing.Drawing2D.Matrix(cosRadians, sinRadians, -1 * sinRadians, cosRadians, p.X - (p.X * cosRadians) + (p.Y * sinRadians), p.Y - (p.X * sinRadians) - (p.Y * cosRadians));

            //transform the matrix so the needle will rotate around the p point
            translateMatrix.TransformPoints(ptArray);

            //draw the polygon to the screen
            g.FillPolygon(new SolidBrush(color), ptArray);
        }


        public override void Render()
        {
            Graphics g = myGraphics.BackgroundGraphics;
            if (GaugeType == GaugeWidgetType.DefaultSolid)
            {
                RenderType1(g);
            }
            else if (GaugeType == GaugeWidgetType.NeedleStyle)
            {
                RenderType2(g);
            }
            base.Render();

        }

        private void RenderType1(Graphics g)
        {
            // Passes the range size rather than Min, plus the current value. Only an exact
            // Color.White text colour passes true. A null result draws nothing.
            var imageData = LcdImage.BarGaugeFilled((Max - Min), myValue.ValueNum, Width, Height, (TextForeColor == Color.White), DrawTicks, TicksEvery);
            if (imageData != null)
            {
                g.DrawImage(LcdImage.Image(imageData, Width, Height), location.X, location.Y);
            }
        }



        private void RenderType2(Graphics g)
        {
            // The centre is the middle of the widget's bounds. Start moves it down, or up when
            // negative.
            int iCenterX = location.X + location.Width / 2;
            int iCenterY = location.Y + location.Height / 2 + _Type2Start;

            Color foreColor = Color;
            Pen drawingPen = new Pen(foreColor, 2);

            // Tick spokes are 40 px shorter than Radius: Radius 90 gives 50 px.
            float fRadius = (float)_Type2Radius - 40;


            if (DrawTicks)
            {
                // Steps through whole numbers from 0 to the range size, so a non-integer range
                // gets no tick for its end.
                for (int iMyCounter = 0; iMyCounter <= (Max - Min); iMyCounter++)
                {
                    // && binds before ||, so a tick is drawn at each multiple of TicksEvery when
                    // it is positive, and at 0 and at the end of the range. With Min 0, Max 100
                    // and TicksEvery 25, ticks fall at 0, 90, 180, 270 and 360 degrees, so the
                    // last overlaps the first.
                    if (TicksEvery > 0 && iMyCounter % TicksEvery == 0 || iMyCounter == 0 || iMyCounter == Max - Min)
                    {
                        //get the angle in radians svalue 0 = 0 degrees - fIncrement*180/PI
                        float fRadians = (float)(iMyCounter * (360.0 / (Max - Min)) * System.Math.PI / 180);

                        float fXCenter = iCenterX + (fRadius * (float)System.Math.Sin(fRadians));
                        float fYCenter = iCenterY - (fRadius * (float)System.Math.Cos(fRadians));

                        // Each tick is a 2 px line from the centre out to the spoke end.
                        g.DrawLine(drawingPen, iCenterX, iCenterY, fXCenter, fYCenter);
                    }
                }
            }

            //get the angle in radians svalue 0 = 0 degrees - fIncrement*180/PI
            float fGivenAngleRadians = (float)(((double)myValue.ValueNum - (double)Min) * (360.0 / (Max - Min)) * System.Math.PI / 180);

            //Draw the needle
            float iLength = (float)_Type2NeedleLength;
            // The angle is the value's share of the range times 360 degrees: 25 of 0..100 gives 90
            // degrees, pointing right. Thickness is passed as the half-width of the needle's base.
            DrawPolygon(iCenterX, iCenterY, _Thickness, iLength, foreColor, fGivenAngleRadians, g);
        }



        public override Size preferredSize
        {
            // A fixed 200 by 114 size that no setting changes.
            get { return new Size(200, 114); }
        }
    }
}
