using DataConverter.Table;
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
}
