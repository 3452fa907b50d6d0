/*
 * Orders players by skin enum value, then by id within the same skin.
 */
using System;
using System.Collections;

namespace Sybetro
{
	public class _SortPlayers : IComparer
	{
		int IComparer.Compare( Object x, Object y )
		{
			Player a = x as Player;
			Player b = y as Player;
			if (a.skin == b.skin)
			{
				return a.id - b.id;
			}
			return ((int)a.skin) - ((int)b.skin);
		}
	}
}
