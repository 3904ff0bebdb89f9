/*
 * Exposes a read-only EditableContent and a name, both with the Lang suffix.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IEditableContentLang
	{
		EditableContent EditableContentLang { get; }
		string NazevLang { get; }
	}
}
