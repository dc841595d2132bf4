/*
 * Supplies the MsgPack crypt key and the namespaces to scan when type maps are built.
 */
namespace Aries.Http
{
    public interface IMsgPackConfig
	{
		string GetCryptKey();

		/// <summary>
		/// Mappingデータを作る際に、リフレクションの対象とするnamespaceを配列で返す。
		/// nullで登録なし。
		/// </summary>
		/// <returns>ExtendSerializationAttributeを検索する対象となるnamespace名</returns>
		string[] GetSubjectNamespacesForTypemapGenerator();

    }
}
