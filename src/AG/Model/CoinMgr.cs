/*
 * Singleton holding the player's free and paid coin counts, overwritten together from either an
 * order-check response or a user data record. coinAll is their sum: 100 paid plus 20 free gives
 * 120.
 */
using AG.Net;
using Aries.Common;

using Aries.Http;
using Alice.Data.User;
using UnityEngine;

using Alice.Net.Http.Common;
using RenvaNix.Core.Local;


namespace AG.Model
{
public class CoinMgr : AriesSingleton<CoinMgr>
{
	int _freeCoin;
	int _coinPayment;
	public void setCoin(AGCheckOrderRes res)
	{
		_freeCoin = res.freeCurrentCoin;
		_coinPayment = res.currentCoin;
	}
	public void setCoin(UserDataRecord res)
	{
		_freeCoin = res.freeCurrentCoin;
		_coinPayment = res.currentCoin;
	}
	public int coinAll
	{
		get
		{
			return _coinPayment+ _freeCoin ;
		}
	}
	public int coinPayment
	{
		get
		{
			return _coinPayment;
		}
	}
	public int freeCoin
	{
		get
		{
			return _freeCoin;
		}
	}
}
}
