/*
 * Turns InsertionSettings read from JSON into an InsertionOptions object listing which anchor
 * points an object may be inserted at, and derives an insertion offset from those options.
 * SetModelOptions should run before GetInsertionOffset, since it replaces ObjectInsertionOptions
 * with fresh options and fills in the valid points and the default front and side points. The
 * options object is shared state between the two methods.
 */
using System.ComponentModel;
using BrideBex.Common.Allplan.InsertionOptions;
using BrideBex.Common.GeometryHandler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using PropertyChanged;
using GalmeDex.Produktkatalog.Geometry;

namespace GalmeDex.Produktkatalog.Model
{
    /// <summary>
    /// Insertion data for Model calss.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class InsertionModel : INotifyPropertyChanged
    {
        #region Public variables

        /// <summary>
        /// Data for insertion options
        /// </summary>
        private InsertionOptions objectInsertionOptions = new InsertionOptions();

        #endregion

        #region Public events

        /// <summary>
        /// Event handler for property changed event.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "PropertyChangedEventHandler should be left as is.")]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public properties

        /// <summary>
        /// Data for insertion options.
        /// </summary>
        public InsertionOptions ObjectInsertionOptions
        {
            get
            {
                return this.objectInsertionOptions;
            }
            set
            {
                if (!Equals(this.objectInsertionOptions, value))
                {
                    this.objectInsertionOptions = value;
                }
            }
        }

        #endregion

        #region Public methods
        public void SetModelOptions(InsertionSettings insertionSettings)
        {
            //Create inicial empty options
            ObjectInsertionOptions = new InsertionOptions();

            // Because the options were reset just above, a null settings object or a points list
            // without exactly three groups returns with empty options rather than stale ones.
            if (insertionSettings == null)
                return;

            if (insertionSettings.AvaliblePoints is null || insertionSettings.AvaliblePoints.Count != 3)
                return;

            //Read from JSON
            Dictionary<int, HashSet<int>> validPoints = new Dictionary<int, HashSet<int>>();
            // Each group is keyed by its index 0 to 2, and repeated point numbers within a group
            // collapse in the HashSet.
            for (int i = 0; i < insertionSettings.AvaliblePoints.Count; i++)
            {
                validPoints[i] = new HashSet<int>(insertionSettings.AvaliblePoints[i]);
            }
            ObjectInsertionOptions.SetAllValidPoints(validPoints);

            // Default needs at least two entries: index 1 is the front point and index 0 the step
            // used for the side point.
            ObjectInsertionOptions.FrontDropPointInt = insertionSettings.Default[1];

            //calculate back anchor point
            int pointInGroup = (insertionSettings.Default[1] - 1) / 3;
            int pointBase = pointInGroup * 3;
            int pointStart = pointBase + 1;
            // The side point is the first point of the block of three holding the front point,
            // plus Default[0]; e.g. front 5 gives (5-1)/3=1, base 3, start 4, and Default[0]=2
            // gives side 6.
            ObjectInsertionOptions.SideDropPointInt = pointStart + insertionSettings.Default[0];
        }

        /// <summary>
        /// Calculate offset from data from allplan
        /// </summary>
        /// <param name="insertionSettings">Data from Json.</param>
        public Point3D GetInsertionOffset(InsertionSettings insertionSettings)
        {
            // Wraps the offset that InsertionOptions computes from the settings' bounding box in a
            // new Point3D; a null insertionSettings throws when BoundingBox is read.
            Point3D offset = new Point3D(this.ObjectInsertionOptions.GetInsertionOffset(insertionSettings.BoundingBox));
            return offset;
        }
        #endregion
    }
}
