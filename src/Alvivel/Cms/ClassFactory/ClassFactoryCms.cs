/*
 * Top-level service factory for the CMS. Each property creates its implementation on first read
 * and then returns that same instance every time. Everything obtained through one factory object
 * therefore shares the same carrier factory and visitor services. Callers see only the interface
 * types, while the concrete classes are chosen here.
 */
using VSintf = Alvivel.Interfaces.Cms.VisitorStatus.Services;
using VSimpl = Alvivel.Cms.VisitorStatus.Services;
using CarriersImpl = Alvivel.Cms.Carriers.ClassFactory;
using I_Carriers = Alvivel.Interfaces.Cms.Carriers;

namespace Alvivel.Cms.ClassFactory
{
    public class ClassFactoryCms : Interfaces.Cms.ClassFactory.IClassFactoryCms
    {
        #region Carriers
        I_Carriers.IClassFactoryCmsCarriers _carriers;
        public I_Carriers.IClassFactoryCmsCarriers Carriers
        {
            get
            {
                // Because this carrier factory is cached, the carrier managers it caches are also
                // reused for as long as this object lives.
                if (_carriers == null)
                    _carriers = new CarriersImpl.ClassFactoryCmsCarriers();
                return _carriers;
            }
        }
        #endregion Carriers

        #region VisitorStatus
        VSintf.IVisitorStatusServices _visitorStatusServices;
        public VSintf.IVisitorStatusServices VisitorStatusServices
        {
            get
            {
                if (_visitorStatusServices == null)
                    _visitorStatusServices = new VSimpl.VisitorStatusServices();
                return _visitorStatusServices;
            }
        }

        VSintf.IVisitorCheckoutServices _visitorCheckoutServices;
        public VSintf.IVisitorCheckoutServices VisitorCheckoutServices
        {
            get
            {
                if (_visitorCheckoutServices == null)
                    _visitorCheckoutServices = new VSimpl.VisitorCheckoutServices();
                return _visitorCheckoutServices;
            }
        }
        #endregion VisitorStatus
    }
}
