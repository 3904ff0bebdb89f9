using Alvivel.Interfaces.Main.ClassFactory;
using Alvivel.Interfaces.Cms.ClassFactory;
using CmsImpl = Alvivel.Cms.ClassFactory;

namespace Alvivel.Interfaces.Main.ClassFactory
{
    /// <summary>
    /// Entry point to the class factories of the program's parts; data objects reach the CMS
    /// services through it (DataSource.CF.Cms).
    /// </summary>
    public interface IClassFactoryMain
    {
        IClassFactoryCms Cms { get; }
    }
}

namespace Alvivel.Main.ClassFactory
{
    /// <summary>
    /// The CMS factory is created on first access and then reused for the life of this factory.
    /// </summary>
    public class ClassFactoryMain : IClassFactoryMain
    {
        IClassFactoryCms _cms;
        public IClassFactoryCms Cms
        {
            get
            {
                if (_cms == null)
                    _cms = new CmsImpl.ClassFactoryCms();
                return _cms;
            }
        }
    }
}
