/*
 * Base class that keeps the IDataManager passed to the constructor for subclasses to use.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
	public class EditableContentManager
	{
		protected readonly IDataManager _dataSource;

		public EditableContentManager(IDataManager dataSource) 
		{
			_dataSource = dataSource;
	
		}
	}
}
