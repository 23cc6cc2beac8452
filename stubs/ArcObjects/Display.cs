// Stand-in for ESRI ArcObjects' ESRI.ArcGIS.Display and ESRI.ArcGIS.Geometry: the screen display,
// its transformation with its VisibleBoundsUpdated event, and envelopes. It has no projection engine.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public delegate void ITransformEvents_VisibleBoundsUpdatedEventHandler(IDisplayTransformation sender, bool sizeChanged);

    public interface ITransformEvents_Event
    {
        event ITransformEvents_VisibleBoundsUpdatedEventHandler VisibleBoundsUpdated;
    }

    public interface IDisplayTransformation
    {
        IEnvelope FittedBounds { get; }
    }

    public interface IScreenDisplay
    {
        IDisplayTransformation DisplayTransformation { get; }
    }

    public class DisplayTransformationClass : IDisplayTransformation, ITransformEvents_Event
    {
        public IEnvelope FittedBounds { get; set; } = new Envelope();

        public event ITransformEvents_VisibleBoundsUpdatedEventHandler VisibleBoundsUpdated;

        /// <summary>What a pan or a zoom does once the display has moved.</summary>
        public void RaiseVisibleBoundsUpdated(bool sizeChanged) => VisibleBoundsUpdated?.Invoke(this, sizeChanged);
    }

    public class ScreenDisplayClass : IScreenDisplay
    {
        public IDisplayTransformation DisplayTransformation { get; } = new DisplayTransformationClass();
    }
}

namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference
    {
    }

    public interface ISpatialReferenceFactory2
    {
        ISpatialReference CreateSpatialReference(int srID);
    }

    public interface ISpatialReferenceFactory3 : ISpatialReferenceFactory2
    {
    }

    public interface IEnvelope
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
        void Project(ISpatialReference newReferenceSystem);
    }

    public class Envelope : IEnvelope, IClone
    {
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }

        public IClone Clone() => (IClone)MemberwiseClone();

        /// <summary>
        /// Any call throws here, whereas in ArcObjects Project changes the envelope's coordinates
        /// in place to the new spatial reference.
        /// </summary>
        public void Project(ISpatialReference newReferenceSystem)
        {
            throw new NotSupportedException("The ArcObjects stand-in has no projection engine.");
        }
    }
}
