/*
 * Keeps the last reported snapshot of a printer's jobs, errors and global status, and on each
 * update works out how the new snapshot differs from the stored one. Each Update method compares
 * the incoming list with the stored list, fills the matching changed, added and deleted lists, and
 * then stores the incoming list as the new snapshot. The diff lists therefore describe only the
 * most recent update, and a caller should read them after calling the Update methods.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorviRix
{
    public class DeviceStatus
    {
        /// <summary>
        /// Holds the caller's list by reference after an update, not a copy, so later edits to that
        /// list show up here.
        /// </summary>
        private List<JobStatus> m_lstCurrentJobStatus = new List<JobStatus>();
        private List<JobStatus> m_lstJobStatusHasChanged = new List<JobStatus>();
        private List<JobStatus> m_lstJobHasBeenAdded = new List<JobStatus>();
        private List<JobStatus> m_lstJobHasBeenDeleted = new List<JobStatus>();

        private List<PrintError> m_lstCurrentPrintError = new List<PrintError>();
        private List<PrintError> m_lstPrintErrorHasChanged = new List<PrintError>();
        private List<PrintError> m_lstErrorHasBeenAdded = new List<PrintError>();
        private List<PrintError> m_lstErrorHasBeenDeleted = new List<PrintError>();
        
        private List<GlobalStatus> m_lstCurrentGlobalStatus = new List<GlobalStatus>();
        private List<GlobalStatus> m_lstGlobalStatusHasChanged = new List<GlobalStatus>();

        /// <summary>
        /// Starts from a single power-down entry, so the first UpdateGlobalStatusList is compared
        /// against that entry rather than against an empty list.
        /// </summary>
        public DeviceStatus()
        {
            GlobalPrinterStatus = 0;
            m_lstCurrentGlobalStatus.Clear();
            m_lstCurrentGlobalStatus.Add(new GlobalStatus((int)LycheeGlobalStatusType.DEV_STAT_POWDN));
        }

        /// <summary>
        /// The changed lists have setters because each update swaps in a new list. The added and
        /// deleted lists are cleared and refilled in place, so a held reference to one of them
        /// changes on the next update.
        /// </summary>
        public List<JobStatus> JobStatusHasChangedList
        {
            get { return m_lstJobStatusHasChanged; }
            set { m_lstJobStatusHasChanged = value; }
        }

        public List<JobStatus> JobHasBeenAddedList
        {
            get { return m_lstJobHasBeenAdded; }
        }

        public List<JobStatus> JobHasBeenDeletedList
        {
            get { return m_lstJobHasBeenDeleted; }
        }

        public List<PrintError> PrintErrorHasChangedList
        {
            get { return m_lstPrintErrorHasChanged; }
            set { m_lstPrintErrorHasChanged = value; }
        }

        public List<PrintError> ErrorHasBeenAddedList
        {
            get { return m_lstErrorHasBeenAdded ; }

        }

        public List<PrintError> ErrorHasBeenDeletedList
        {
            get { return m_lstErrorHasBeenDeleted; }
        }
        
        public List<GlobalStatus> GlobalStatusHasChangedList
        {
            get { return m_lstGlobalStatusHasChanged; }
            set { m_lstGlobalStatusHasChanged = value; }
        }

        public List<PrintError> CurrentPrintErrorList
        {
            get { return m_lstCurrentPrintError; }
            set { m_lstCurrentPrintError = value; }
        }

        public List<GlobalStatus> CurrentGlobalStatusList
        {
            get { return m_lstCurrentGlobalStatus; }
        }

        public int GlobalPrinterStatus
        {
            get;
            set;
        }

        /// <summary>
        /// A changed entry is one in the new list that equals no current entry under the element
        /// type's equality, and Except also drops duplicates. For example, current {A,B} and new
        /// {A,C} give unchanged {A} and changed {C}; B's disappearance is not reported anywhere.
        /// </summary>
        public void UpdateGlobalStatusList(List<GlobalStatus> lstUpdatedGlobalStatus)
        {
            List<GlobalStatus> unchanged;
            unchanged = lstUpdatedGlobalStatus.Intersect(m_lstCurrentGlobalStatus).ToList();
            GlobalStatusHasChangedList = lstUpdatedGlobalStatus.Except(unchanged).ToList();
            m_lstCurrentGlobalStatus = lstUpdatedGlobalStatus;
        }
        
        /// <summary>
        /// Changed jobs use full element equality, but added and deleted jobs are matched on
        /// JobNumber alone. For example, current jobs 1 and 2 and new jobs 2' (job 2 with a new
        /// status) and 3 give added {3}, deleted {1}, and 2' in the changed list if it no longer
        /// equals the old 2. The nested loops cost one pass of the old list per new job.
        /// </summary>
        public void UpdateJobAddedDeletedAndChangedLists(List<JobStatus> lstUpdatedJobStatus)
        {
            List<JobStatus> unchanged;
            unchanged = lstUpdatedJobStatus.Intersect(m_lstCurrentJobStatus).ToList();
            JobStatusHasChangedList = lstUpdatedJobStatus.Except(unchanged).ToList();

            JobHasBeenAddedList.Clear();
            foreach (JobStatus js in lstUpdatedJobStatus)
            {
                bool itWasFound=false;
                foreach (JobStatus previousJob in m_lstCurrentJobStatus)
                {
                    if (js.JobNumber == previousJob.JobNumber)
                    {
                        itWasFound = true;
                        break;
                    }
                }
                if (itWasFound == false)
                {// it has not been found 
                JobHasBeenAddedList.Add(js);
                }
            }
            JobHasBeenDeletedList.Clear();
            foreach (JobStatus js in m_lstCurrentJobStatus)
            {
                bool itWasNotFound = true;
                foreach (JobStatus jsUpDated in lstUpdatedJobStatus)
                {
                    if (jsUpDated.JobNumber == js.JobNumber)
                    {
                        itWasNotFound = false;
                        break;
                    }                    
                }
                if (itWasNotFound == true)
                {
                    JobHasBeenDeletedList.Add(js);
                }
            }
            m_lstCurrentJobStatus = lstUpdatedJobStatus;
        }

        /// <summary>
        /// Errors are matched on the JobNumber of the error for added and deleted. For example, if
        /// job 5 already has an error, a second error on job 5 is not counted as added, and the old
        /// error is not counted as deleted while any error for job 5 remains.
        /// </summary>
        public void UpdateErrorAddedAndDeletedLists(List<PrintError> lstUpdatedPrintError)
        {
            List<PrintError> unchanged;
            unchanged = lstUpdatedPrintError.Intersect(CurrentPrintErrorList).ToList();
            PrintErrorHasChangedList = lstUpdatedPrintError.Except(unchanged).ToList();
            
            ErrorHasBeenAddedList.Clear();
            foreach (PrintError pr in lstUpdatedPrintError)
            {
                bool itWasFound = false;
                foreach (PrintError previousError in CurrentPrintErrorList)
                {
                    if (pr.JobNumber == previousError.JobNumber)
                    {
                        itWasFound = true;
                        break;
                    }
                }
                if (itWasFound == false)
                {// it has not been found 
                    ErrorHasBeenAddedList.Add(pr);
                }
            }
            ErrorHasBeenDeletedList.Clear();
            foreach (PrintError pe in CurrentPrintErrorList)
            {
                bool itWasNotFound = true;
                foreach (PrintError prUpDated in lstUpdatedPrintError)
                {
                    if (prUpDated.JobNumber == pe.JobNumber)
                    {
                        itWasNotFound = false;
                        break;
                    }
                }
                if (itWasNotFound == true)
                {
                    ErrorHasBeenDeletedList.Add(pe);
                }
            }
            // Stores the caller's list itself.
            CurrentPrintErrorList = lstUpdatedPrintError;
        }
        
    }
}
