/*
 * Declares three power kinds, numbered from zero in order: DoublePoints 0, BallVoodoo 1,
 * BatSpeedup 2.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Bounce
{
	public enum PowerType
	{
		DoublePoints,
		BallVoodoo,
		BatSpeedup,
	};
}
