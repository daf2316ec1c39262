namespace Geometry
{
    /// <summary>
    /// Dimensions
    /// </summary>
    internal class Dimensions
    {
        #region Private Fields

        /// <summary>
        /// Width
        /// </summary>
        private double _width;

        /// <summary>
        /// Height
        /// </summary>
        private double _height;

        /// <summary>
        /// Depth
        /// </summary>
        private double _depth;

        /// <summary>
        /// Thickness
        /// </summary>
        private double _thickness;

        /// <summary>
        /// Weight
        /// </summary>
        private double _weight;

        #endregion Private Fields

        #region Accessors

        /// <summary>
        /// SetWidth
        /// </summary>
        /// <param name="value"></param>
        private void SetWidth(double value)
        {
            this._width = value;
        }

        /// <summary>
        /// GetWidth
        /// </summary>
        /// <returns></returns>
        internal double GetWidth()
        {
            return this._width;
        }

        /// <summary>
        /// SetHeight
        /// </summary>
        /// <param name="value"></param>
        private void SetHeight(double value)
        {
            this._height = value;
        }

        /// <summary>
        /// GetHeight
        /// </summary>
        /// <returns></returns>
        internal double GetHeight()
        {
            return this._height;
        }

        /// <summary>
        /// SetDepth
        /// </summary>
        /// <param name="value"></param>
        private void SetDepth(double value)
        {
            this._depth = value;
        }

        /// <summary>
        /// GetDepth
        /// </summary>
        /// <returns></returns>
        internal double GetDepth()
        {
            return this._depth;
        }

        /// <summary>
        /// SetThickness
        /// </summary>
        /// <param name="value"></param>
        private void SetThickness(double value)
        {
            this._thickness = value;
        }

        /// <summary>
        /// GetThickness
        /// </summary>
        /// <returns></returns>
        internal double GetThickness()
        {
            return this._thickness;
        }

        /// <summary>
        /// SetWeight
        /// </summary>
        /// <param name="value"></param>
        private void SetWeight(double value)
        {
            this._weight = value;
        }

        /// <summary>
        /// GetWeight
        /// </summary>
        /// <returns></returns>
        internal double GetWeight()
        {
            return this._weight;
        }

        #endregion Accessors

        #region Internal Constructors

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <param name="thickness"></param>
        /// <param name="weight"></param>
        internal Dimensions(double width, double height, double depth, double thickness, double weight)
        {
            this.SetWidth(width);
            this.SetHeight(height);
            this.SetDepth(depth);
            this.SetThickness(thickness);
            this.SetWeight(weight);
        }

        #endregion Internal Constructors
    }
}
