/*
 * Holds one static DataTable that other code assigns and reads.
 */
using System.Windows.Forms;
using System.Data;

namespace VelleMex
{
    public static class ScheduleTables
    {
        public static DataTable ScheduleTable;
    }
}
