/*
 * Holds an empty helper class and AbsPosition, a Position with integer X and Y that start at 0.
 * Setting either coordinate sets IsResolve to true, while the zeroing done in the constructor does
 * not.
 */
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.Core.Render;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public class ValdazaSubRenderHelpers { 
	}

    public class AbsPosition : Position {
        private int _x;
        private int _y;

        public AbsPosition() {
            _x = 0;
            _y = 0;
        }

        public int X {
            set {
                _x = value;
                IsResolve = true;
            }

            get {
                return _x;
            }
        }

        public int Y {
            set {
                _y = value;
                IsResolve = true;
            }

            get {
                return _y;
            }
        }
    }
}
