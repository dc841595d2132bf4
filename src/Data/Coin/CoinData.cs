/*
 * Static holders for the balance, product list and ticket statuses, shared across the app and null
 * until assigned.
 */
using QuaviNex;
using System.Collections.Generic;

namespace Alice.Data.Coin
{
	public class CoinData
	{
		public static Balance balance;
		public static ProductList productList;
		public static List<Ticket> ticketStatusList;
	}
}
