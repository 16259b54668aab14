/*
 * An ordered, list-backed collection of jobs that adds nothing to Collection<IJob>.
 */
using System.Collections.ObjectModel;

namespace ZenmeDor
{
    public class JobCollection : Collection<IJob>
    {
    }
}
