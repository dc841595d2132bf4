/*
 * Turns a message string into a typed object: the text is unescaped, Base64-decoded,
 * zlib-decompressed and parsed as MessagePack, then the subclass override of
 * deserialize(MsgPackReader) fills the fields. The override uses the protected helpers below,
 * which all share one reader, so fields must be read in the exact order they were written. Each
 * scalar helper consumes one value, returns null for nil, and throws FormatException when no value
 * is left.
 */
using System;
using System.IO;
using System.Collections.Generic;
using MsgPack;
using Ionic.Zlib;

namespace Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer{
public abstract class AbstractDeserializer<T> : Deserializer<T> where T : class
{
	public abstract T deserialize( MsgPackReader reader );

	public T deserialize( string msg )
	{
		// Turns each escaped slash back into a plain '/', since a backslash is not a Base64
		// character and FromBase64String would reject it.
		string removeEscape = msg.Replace( "\\/", "/" );
		T deserializedData = null;
		byte[] rawMsg = Convert.FromBase64String( removeEscape );
		int len;
		byte[] buf = new byte[ 64 ];
		using( var msgStream = new MemoryStream() ){
			using( var stream  = new MemoryStream( rawMsg, 0, rawMsg.Length ) )
			using( var reader = new ZlibStream( stream, CompressionMode.Decompress, true ) )
			{
				// Copies the decompressed bytes in 64-byte chunks until Read returns 0, so the
				// whole payload is in memory before parsing.
				while( ( len = reader.Read( buf, 0, buf.Length ) ) > 0 ){
					msgStream.Write( buf, 0, len );
				}
			}
			// Rewinds the stream, which the loop above left at its end, so parsing starts at the
			// first decompressed byte.
			msgStream.Position = 0;

			MsgPackReader deserializer = new MsgPackReader( msgStream );
			// The top-level value must be an array or nil. For an array its header is consumed
			// here, so the override begins at the first element.
			if( !deserializer.Read() || ( !deserializer.IsArray() && deserializer.Type != TypePrefixes.Nil ) )
			{
				throw new FormatException();
			}
			if( deserializer.Type == TypePrefixes.Nil )
			{
				return null;
			}
			deserializedData = deserialize( deserializer );
		}

		return deserializedData;
	}

	/// <summary>
	/// Reads a count, then that many elements with the given deserializer. A nil count throws
	/// InvalidOperationException from .Value, a negative one throws FormatException, and an element
	/// that deserializes to null stays as a null entry.
	/// </summary>
	protected E[] readObjectArray<E>( MsgPackReader reader, Deserializer<E> deserializer ) where E : class
	{
		long arrayLength = readLong( reader ).Value;
		if( arrayLength < 0 ){
			throw new FormatException();
		}
		List<E> list = new List<E>();
		for( long i = 0; i < arrayLength; i++ ){
			list.Add( deserializer.deserialize( reader ) );
		}
		return list.ToArray();
	}

	/// <summary>
	/// Reads a count, then that many strings. A negative count gives an empty list, and entries may
	/// be null.
	/// </summary>
	protected List<string> readStringList( MsgPackReader reader )
	{
		long arrayLength = readLong( reader ).Value;
		List<string> list = new List<string>();
		for( int i = 0; i < arrayLength; i++ ){
			list.Add( readString( reader ) );
		}
		return list;
	}

	protected List<long?> readLongList( MsgPackReader reader )
	{
		long arrayLength = readLong( reader ).Value;
		List<long?> list = new List<long?>();
		for( int i = 0; i < arrayLength; i++ ){
			list.Add( readLong( reader ) );
		}
		return list;
	}

	protected string readString( MsgPackReader reader )
	{
		if( !reader.Read() ){
			throw new FormatException();
		}
		if( reader.Type == TypePrefixes.Nil ){
			return null;
		}
		return reader.ReadRawString();
	}

	/// <summary>
	/// Treats the value as Unix seconds in UTC and converts the result to the local time zone. For
	/// example, 3600 becomes one hour after the epoch, shown in local time.
	/// </summary>
	protected DateTime? readTimeString( MsgPackReader reader )
	{
		long? longValue = readLong( reader );
		if( !longValue.HasValue ){
			return null;
		}
		DateTime dateTime = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
		return dateTime.AddSeconds( longValue.Value ).ToLocalTime();
	}

	protected bool? readBool( MsgPackReader reader )
	{
		if( !reader.Read() ){
			throw new FormatException();
		}
		if( reader.Type == TypePrefixes.Nil ){
			return null;
		}
		return reader.ValueBoolean;
	}

	protected double? readDouble( MsgPackReader reader )
	{
		if( !reader.Read() ){
			throw new FormatException();
		}
		if( reader.Type == TypePrefixes.Nil ){
			return null;
		}
		// Chooses the accessor that matches the stored type, so integer encodings are widened to
		// double and any other type falls through to ValueDouble.
		double? value = reader.Type == TypePrefixes.Float ? reader.ValueFloat :
			reader.IsSigned() ? reader.ValueSigned :
			reader.IsSigned64() ? reader.ValueSigned64 :
			reader.IsUnsigned() ? reader.ValueUnsigned :
			reader.IsUnsigned64() ? reader.ValueUnsigned64 : reader.ValueDouble;
		return value;
	}
	protected float? readFloat( MsgPackReader reader )
	{
		if( !reader.Read() ){
			throw new FormatException();
		}
		if( reader.Type == TypePrefixes.Nil ){
			return null;
		}
		float? value = reader.Type == TypePrefixes.Float ? ( float )reader.ValueFloat :
			reader.IsSigned() ? reader.ValueSigned :
			reader.IsSigned64() ? reader.ValueSigned64 :
			reader.IsUnsigned() ? reader.ValueUnsigned :
			reader.IsUnsigned64() ? reader.ValueUnsigned64 : ( float )reader.ValueDouble;
		return value;
	}
	protected long? readLong( MsgPackReader reader )
	{
		if( !reader.Read() ){
			throw new FormatException();
		}
		if( reader.Type == TypePrefixes.Nil ){
			return null;
		}
		return reader.IsSigned() ? reader.ValueSigned :
			reader.IsSigned64() ? reader.ValueSigned64 :
			reader.IsUnsigned() ? reader.ValueUnsigned : ( long )reader.ValueUnsigned64;
	}
	protected int? readInt( MsgPackReader reader )
	{
		if( !reader.Read() ){
			throw new FormatException();
		}
		if( reader.Type == TypePrefixes.Nil ){
			return null;
		}
		return reader.IsSigned() ? reader.ValueSigned :
			reader.IsSigned64() ? ( int )reader.ValueSigned64 :
			reader.IsUnsigned() ? ( int )reader.ValueUnsigned : ( int )reader.ValueUnsigned64;
	}
}
}
