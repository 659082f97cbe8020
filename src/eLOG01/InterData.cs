/*
 * Keeps a set of shared values: gain and timing numbers, two six-part byte time pickers, a target,
 * a position, and servo and multilanguage flags. Each value has a property, and its setter raises
 * a matching change event only when the new value differs from the stored one. Each event keeps
 * its subscribers in a private delegate field. Subscribers are added and removed with a lock-free
 * compare-and-swap loop, so concurrent subscriptions are not lost. Setters store the new value
 * first and then call the handlers on the caller's thread with that value. Byte time values reach
 * their handlers widened to double.
 */
namespace eLOG01 {
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Signature for the Multilanguage flag's change event; the handler gets the new bool after the
    /// backing field already holds it.
    /// </summary>
    public delegate void MultilanguageEventHandler(bool value);
    /// <summary>
    /// Shared by every numeric change event, including the byte time pickers, whose values widen
    /// implicitly to double, so a byte 7 arrives as 7.0.
    /// </summary>
    public delegate void DoubleDirtyHandler(double value);
    /// <summary>
    /// Signature of ProgressTrigger; unlike the other handler types it carries two int values per
    /// call instead of one.
    /// </summary>
    public delegate void ProgressHandler(int real, int totalCount);
    /// <summary>
    /// Signature of ServoDirty; it has the same shape as MultilanguageEventHandler but is a
    /// distinct type, so a delegate instance of one cannot be added to the other event.
    /// </summary>
    public delegate void ServoEventHandler(bool value);

    /// <summary>
    /// Observable value holder: values live in protected fields, setters compare, store and notify,
    /// and events keep their subscribers in private fields. Properties and events are virtual; an
    /// override that does not call the base setter stores nothing and raises nothing.
    /// </summary>
    public class InterData {
        #region events ...

        /// <summary>
        /// Subscriber list for ServoDirty, read by the Servo setter; null means no subscribers. It
        /// is declared ahead of its event, unlike the other handler fields, which has no effect on
        /// behavior.
        /// </summary>
        private ServoEventHandler servoDirtyHandler;

        #region MultilanguageDirty ...
        /// <summary>
        /// Uses explicit add/remove accessors so that both run a compare-and-swap loop on
        /// multilanguageDirtyHandler; every other event below repeats this exact pattern on its own
        /// private field.
        /// </summary>
        public virtual event MultilanguageEventHandler MultilanguageDirty {
            add {
                MultilanguageEventHandler multilanguageDirty;
                // Snapshot of the current list. Delegates are immutable, so this snapshot cannot
                // change under the loop; another thread can only replace the field with a new
                // instance.
                MultilanguageEventHandler current = this.multilanguageDirtyHandler;
                do {
                    multilanguageDirty = current;
                    // Combine builds a new list with value appended. With a null snapshot the
                    // result is value itself, and with a null value the snapshot comes back
                    // unchanged. Adding the same handler twice puts it in the list twice, so it
                    // then runs twice per change.
                    MultilanguageEventHandler updated = (MultilanguageEventHandler) Delegate.Combine(multilanguageDirty, value);
                    // Writes updated only if the field still references the snapshot, and returns
                    // what the field held. If another thread swapped in a new list after the
                    // snapshot was taken, the returned reference differs, the loop repeats against
                    // that newer list, and neither subscription is dropped.
                    current = Interlocked.CompareExchange<MultilanguageEventHandler>(ref this.multilanguageDirtyHandler, updated, multilanguageDirty);
                }
                while (!ReferenceEquals(current, multilanguageDirty));
            }
            // Mirrors add, running the same retry loop with Remove in place of Combine.
            remove {
                MultilanguageEventHandler multilanguageDirty;
                MultilanguageEventHandler current = this.multilanguageDirtyHandler;
                do {
                    multilanguageDirty = current;
                    // Remove drops the last occurrence of value, so a handler added twice still
                    // runs once after one removal. Removing a handler that is not present returns
                    // the snapshot unchanged, so the swap succeeds on the first pass. Removing the
                    // only handler yields null.
                    MultilanguageEventHandler updated = (MultilanguageEventHandler) Delegate.Remove(multilanguageDirty, value);
                    current = Interlocked.CompareExchange<MultilanguageEventHandler>(ref this.multilanguageDirtyHandler, updated, multilanguageDirty);
                }
                while (!ReferenceEquals(current, multilanguageDirty));
            }
        }
        #endregion MultilanguageDirty

        /// <summary>
        /// Invoked by the Multilanguage setter; stays null until the first subscription and returns
        /// to null when the last handler is removed.
        /// </summary>
        private MultilanguageEventHandler multilanguageDirtyHandler;


        #region PkDirty ...
        /// <summary>
        /// Same lock-free subscription loop, guarding pkDirtyHandler; handlers are called by the Pk
        /// setter after mPk holds the new value.
        /// </summary>
        public virtual event DoubleDirtyHandler PkDirty {
            add {
                DoubleDirtyHandler pkDirty;
                DoubleDirtyHandler current = this.pkDirtyHandler;
                do {
                    pkDirty = current;
                    // If two threads add at once, one swap fails and retries with the list the
                    // other produced, so both handlers end up subscribed.
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(pkDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.pkDirtyHandler, updated, pkDirty);
                }
                while (!ReferenceEquals(current, pkDirty));
            }
            remove {
                DoubleDirtyHandler pkDirty;
                DoubleDirtyHandler current = this.pkDirtyHandler;
                do {
                    pkDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(pkDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.pkDirtyHandler, updated, pkDirty);
                }
                while (!ReferenceEquals(current, pkDirty));
            }
        }
        #endregion PkDirty
        /// <summary>
        /// Subscriber list for PkDirty; null when empty, which the Pk setter checks before
        /// invoking.
        /// </summary>
        private DoubleDirtyHandler pkDirtyHandler;


        #region KiDirty ...
        /// <summary>
        /// Subscription loop for KiDirty, identical in shape to PkDirty but on its own field, so Ki
        /// and Pk subscribers never mix.
        /// </summary>
        public virtual event DoubleDirtyHandler KiDirty {
            add {
                DoubleDirtyHandler kiDirty;
                DoubleDirtyHandler current = this.kiDirtyHandler;
                do {
                    kiDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(kiDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.kiDirtyHandler, updated, kiDirty);
                }
                while (!ReferenceEquals(current, kiDirty));
            }
            remove {
                DoubleDirtyHandler kiDirty;
                DoubleDirtyHandler current = this.kiDirtyHandler;
                do {
                    kiDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(kiDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.kiDirtyHandler, updated, kiDirty);
                }
                while (!ReferenceEquals(current, kiDirty));
            }
        }
        #endregion KiDirty
        /// <summary>
        /// Subscriber list read by the Ki setter.
        /// </summary>
        private DoubleDirtyHandler kiDirtyHandler;


        #region KdDirty ...
        /// <summary>
        /// Subscription loop for KdDirty; the Kd setter raises it.
        /// </summary>
        public virtual event DoubleDirtyHandler KdDirty {
            add {
                DoubleDirtyHandler kdDirty;
                DoubleDirtyHandler current = this.kdDirtyHandler;
                do {
                    kdDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(kdDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.kdDirtyHandler, updated, kdDirty);
                }
                while (!ReferenceEquals(current, kdDirty));
            }
            remove {
                DoubleDirtyHandler kdDirty;
                DoubleDirtyHandler current = this.kdDirtyHandler;
                do {
                    kdDirty = current;
                    // Removing a handler that was never added leaves kdDirtyHandler as it was; no
                    // exception is raised.
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(kdDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.kdDirtyHandler, updated, kdDirty);
                }
                while (!ReferenceEquals(current, kdDirty));
            }
        }
        #endregion KdDirty
        /// <summary>
        /// Subscriber list read by the Kd setter.
        /// </summary>
        private DoubleDirtyHandler kdDirtyHandler;


        #region AccuDirty ...
        /// <summary>
        /// Subscription loop for AccuDirty, raised by the Accu setter after mAccu changes.
        /// </summary>
        public virtual event DoubleDirtyHandler AccuDirty {
            add {
                DoubleDirtyHandler accuDirty;
                DoubleDirtyHandler current = this.accuDirtyHandler;
                do {
                    accuDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(accuDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.accuDirtyHandler, updated, accuDirty);
                }
                while (!ReferenceEquals(current, accuDirty));
            }
            remove {
                DoubleDirtyHandler accuDirty;
                DoubleDirtyHandler current = this.accuDirtyHandler;
                do {
                    accuDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(accuDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.accuDirtyHandler, updated, accuDirty);
                }
                while (!ReferenceEquals(current, accuDirty));
            }
        }
        #endregion AccuDirty
        /// <summary>
        /// Subscriber list read by the Accu setter.
        /// </summary>
        private DoubleDirtyHandler accuDirtyHandler;


        #region RiseTimeDirty ...
        /// <summary>
        /// Subscription loop for RiseTimeDirty, raised by the RiseTime setter.
        /// </summary>
        public virtual event DoubleDirtyHandler RiseTimeDirty {
            add {
                DoubleDirtyHandler riseTimeDirty;
                DoubleDirtyHandler current = this.riseTimeDirtyHandler;
                do {
                    riseTimeDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(riseTimeDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.riseTimeDirtyHandler, updated, riseTimeDirty);
                }
                while (!ReferenceEquals(current, riseTimeDirty));
            }
            remove {
                DoubleDirtyHandler riseTimeDirty;
                DoubleDirtyHandler current = this.riseTimeDirtyHandler;
                do {
                    riseTimeDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(riseTimeDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.riseTimeDirtyHandler, updated, riseTimeDirty);
                }
                while (!ReferenceEquals(current, riseTimeDirty));
            }
        }
        #endregion RiseTimeDirty
        /// <summary>
        /// Subscriber list read by the RiseTime setter.
        /// </summary>
        private DoubleDirtyHandler riseTimeDirtyHandler;


        #region AjustTimeDirty ...
        /// <summary>
        /// Subscription loop for AjustTimeDirty, raised by the AjustTime setter.
        /// </summary>
        public virtual event DoubleDirtyHandler AjustTimeDirty {
            add {
                DoubleDirtyHandler ajustTimeDirty;
                DoubleDirtyHandler current = this.ajustTimeDirtyHandler;
                do {
                    ajustTimeDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(ajustTimeDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.ajustTimeDirtyHandler, updated, ajustTimeDirty);
                }
                while (!ReferenceEquals(current, ajustTimeDirty));
            }
            remove {
                DoubleDirtyHandler ajustTimeDirty;
                DoubleDirtyHandler current = this.ajustTimeDirtyHandler;
                do {
                    ajustTimeDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(ajustTimeDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.ajustTimeDirtyHandler, updated, ajustTimeDirty);
                }
                while (!ReferenceEquals(current, ajustTimeDirty));
            }
        }
        #endregion AjustTimeDirty
        /// <summary>
        /// Subscriber list read by the AjustTime setter.
        /// </summary>
        private DoubleDirtyHandler ajustTimeDirtyHandler;


        #region AjustOvershDirty ...
        /// <summary>
        /// Subscription loop for AjustOvershDirty, raised by the AjustOversh setter.
        /// </summary>
        public virtual event DoubleDirtyHandler AjustOvershDirty {
            add {
                DoubleDirtyHandler ajustOvershDirty;
                DoubleDirtyHandler current = this.ajustOvershDirtyHandler;
                do {
                    ajustOvershDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(ajustOvershDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.ajustOvershDirtyHandler, updated, ajustOvershDirty);
                }
                while (!ReferenceEquals(current, ajustOvershDirty));
            }
            remove {
                DoubleDirtyHandler ajustOvershDirty;
                DoubleDirtyHandler current = this.ajustOvershDirtyHandler;
                do {
                    ajustOvershDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(ajustOvershDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.ajustOvershDirtyHandler, updated, ajustOvershDirty);
                }
                while (!ReferenceEquals(current, ajustOvershDirty));
            }
        }
        #endregion AjustOvershDirty
        /// <summary>
        /// Subscriber list read by the AjustOversh setter.
        /// </summary>
        private DoubleDirtyHandler ajustOvershDirtyHandler;


        #region TimePicker1SecondDirty ...
        /// <summary>
        /// First of six events for the first time picker, one per part; each has its own field, so
        /// a handler on the seconds event is not told about minute changes.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker1SecondDirty {
            add {
                DoubleDirtyHandler timePicker1SecondDirty;
                DoubleDirtyHandler current = this.timePicker1SecondDirtyHandler;
                do {
                    timePicker1SecondDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker1SecondDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1SecondDirtyHandler, updated, timePicker1SecondDirty);
                }
                while (!ReferenceEquals(current, timePicker1SecondDirty));
            }
            remove {
                DoubleDirtyHandler timePicker1SecondDirty;
                DoubleDirtyHandler current = this.timePicker1SecondDirtyHandler;
                do {
                    timePicker1SecondDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker1SecondDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1SecondDirtyHandler, updated, timePicker1SecondDirty);
                }
                while (!ReferenceEquals(current, timePicker1SecondDirty));
            }
        }
        #endregion TimePicker1SecondDirty
        /// <summary>
        /// Subscriber list read by the TimePicker1Second setter.
        /// </summary>
        private DoubleDirtyHandler timePicker1SecondDirtyHandler;


        #region TimePicker1MinuteDirty ...
        /// <summary>
        /// Subscription loop for the first picker's minute part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker1MinuteDirty {
            add {
                DoubleDirtyHandler timePicker1MinuteDirty;
                DoubleDirtyHandler current = this.timePicker1MinuteDirtyHandler;
                do {
                    timePicker1MinuteDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker1MinuteDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1MinuteDirtyHandler, updated, timePicker1MinuteDirty);
                }
                while (!ReferenceEquals(current, timePicker1MinuteDirty));
            }
            remove {
                DoubleDirtyHandler timePicker1MinuteDirty;
                DoubleDirtyHandler current = this.timePicker1MinuteDirtyHandler;
                do {
                    timePicker1MinuteDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker1MinuteDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1MinuteDirtyHandler, updated, timePicker1MinuteDirty);
                }
                while (!ReferenceEquals(current, timePicker1MinuteDirty));
            }
        }
        #endregion TimePicker1MinuteDirty
        /// <summary>
        /// Subscriber list read by the TimePicker1Minute setter.
        /// </summary>
        private DoubleDirtyHandler timePicker1MinuteDirtyHandler;


        #region TimePicker1HourDirty ...
        /// <summary>
        /// Subscription loop for the first picker's hour part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker1HourDirty {
            add {
                DoubleDirtyHandler timePicker1HourDirty;
                DoubleDirtyHandler current = this.timePicker1HourDirtyHandler;
                do {
                    timePicker1HourDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker1HourDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1HourDirtyHandler, updated, timePicker1HourDirty);
                }
                while (!ReferenceEquals(current, timePicker1HourDirty));
            }
            remove {
                DoubleDirtyHandler timePicker1HourDirty;
                DoubleDirtyHandler current = this.timePicker1HourDirtyHandler;
                do {
                    timePicker1HourDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker1HourDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1HourDirtyHandler, updated, timePicker1HourDirty);
                }
                while (!ReferenceEquals(current, timePicker1HourDirty));
            }
        }
        #endregion TimePicker1HourDirty
        /// <summary>
        /// Subscriber list read by the TimePicker1Hour setter.
        /// </summary>
        private DoubleDirtyHandler timePicker1HourDirtyHandler;


        #region TimePicker1DayDirty ...
        /// <summary>
        /// Subscription loop for the first picker's day part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker1DayDirty {
            add {
                DoubleDirtyHandler timePicker1DayDirty;
                DoubleDirtyHandler current = this.timePicker1DayDirtyHandler;
                do {
                    timePicker1DayDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker1DayDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1DayDirtyHandler, updated, timePicker1DayDirty);
                }
                while (!ReferenceEquals(current, timePicker1DayDirty));
            }
            remove {
                DoubleDirtyHandler timePicker1DayDirty;
                DoubleDirtyHandler current = this.timePicker1DayDirtyHandler;
                do {
                    timePicker1DayDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker1DayDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1DayDirtyHandler, updated, timePicker1DayDirty);
                }
                while (!ReferenceEquals(current, timePicker1DayDirty));
            }
        }
        #endregion TimePicker1DayDirty
        /// <summary>
        /// Subscriber list read by the TimePicker1Day setter.
        /// </summary>
        private DoubleDirtyHandler timePicker1DayDirtyHandler;


        #region TimePicker1MonthDirty ...
        /// <summary>
        /// Subscription loop for the first picker's month part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker1MonthDirty {
            add {
                DoubleDirtyHandler timePicker1MonthDirty;
                DoubleDirtyHandler current = this.timePicker1MonthDirtyHandler;
                do {
                    timePicker1MonthDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker1MonthDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1MonthDirtyHandler, updated, timePicker1MonthDirty);
                }
                while (!ReferenceEquals(current, timePicker1MonthDirty));
            }
            remove {
                DoubleDirtyHandler timePicker1MonthDirty;
                DoubleDirtyHandler current = this.timePicker1MonthDirtyHandler;
                do {
                    timePicker1MonthDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker1MonthDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1MonthDirtyHandler, updated, timePicker1MonthDirty);
                }
                while (!ReferenceEquals(current, timePicker1MonthDirty));
            }
        }
        #endregion TimePicker1MonthDirty
        /// <summary>
        /// Subscriber list read by the TimePicker1Month setter.
        /// </summary>
        private DoubleDirtyHandler timePicker1MonthDirtyHandler;


        #region TimePicker1YearDirty ...
        /// <summary>
        /// Subscription loop for the first picker's year part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker1YearDirty {
            add {
                DoubleDirtyHandler timePicker1YearDirty;
                DoubleDirtyHandler current = this.timePicker1YearDirtyHandler;
                do {
                    timePicker1YearDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker1YearDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1YearDirtyHandler, updated, timePicker1YearDirty);
                }
                while (!ReferenceEquals(current, timePicker1YearDirty));
            }
            remove {
                DoubleDirtyHandler timePicker1YearDirty;
                DoubleDirtyHandler current = this.timePicker1YearDirtyHandler;
                do {
                    timePicker1YearDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker1YearDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker1YearDirtyHandler, updated, timePicker1YearDirty);
                }
                while (!ReferenceEquals(current, timePicker1YearDirty));
            }
        }
        #endregion TimePicker1YearDirty
        /// <summary>
        /// Subscriber list read by the TimePicker1Year setter.
        /// </summary>
        private DoubleDirtyHandler timePicker1YearDirtyHandler;


        #region TimePicker2SecondDirty ...
        /// <summary>
        /// The second time picker has six events laid out like the first, each on its own field, so
        /// handlers for one picker are never called for changes to the other.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker2SecondDirty {
            add {
                DoubleDirtyHandler timePicker2SecondDirty;
                DoubleDirtyHandler current = this.timePicker2SecondDirtyHandler;
                do {
                    timePicker2SecondDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker2SecondDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2SecondDirtyHandler, updated, timePicker2SecondDirty);
                }
                while (!ReferenceEquals(current, timePicker2SecondDirty));
            }
            remove {
                DoubleDirtyHandler timePicker2SecondDirty;
                DoubleDirtyHandler current = this.timePicker2SecondDirtyHandler;
                do {
                    timePicker2SecondDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker2SecondDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2SecondDirtyHandler, updated, timePicker2SecondDirty);
                }
                while (!ReferenceEquals(current, timePicker2SecondDirty));
            }
        }
        #endregion TimePicker2SecondDirty
        /// <summary>
        /// Subscriber list read by the TimePicker2Second setter.
        /// </summary>
        private DoubleDirtyHandler timePicker2SecondDirtyHandler;


        #region TimePicker2MinuteDirty ...
        /// <summary>
        /// Subscription loop for the second picker's minute part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker2MinuteDirty {
            add {
                DoubleDirtyHandler timePicker2MinuteDirty;
                DoubleDirtyHandler current = this.timePicker2MinuteDirtyHandler;
                do {
                    timePicker2MinuteDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker2MinuteDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2MinuteDirtyHandler, updated, timePicker2MinuteDirty);
                }
                while (!ReferenceEquals(current, timePicker2MinuteDirty));
            }
            remove {
                DoubleDirtyHandler timePicker2MinuteDirty;
                DoubleDirtyHandler current = this.timePicker2MinuteDirtyHandler;
                do {
                    timePicker2MinuteDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker2MinuteDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2MinuteDirtyHandler, updated, timePicker2MinuteDirty);
                }
                while (!ReferenceEquals(current, timePicker2MinuteDirty));
            }
        }
        #endregion TimePicker2MinuteDirty
        /// <summary>
        /// Subscriber list read by the TimePicker2Minute setter.
        /// </summary>
        private DoubleDirtyHandler timePicker2MinuteDirtyHandler;


        #region TimePicker2HourDirty ...
        /// <summary>
        /// Subscription loop for the second picker's hour part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker2HourDirty {
            add {
                DoubleDirtyHandler timePicker2HourDirty;
                DoubleDirtyHandler current = this.timePicker2HourDirtyHandler;
                do {
                    timePicker2HourDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker2HourDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2HourDirtyHandler, updated, timePicker2HourDirty);
                }
                while (!ReferenceEquals(current, timePicker2HourDirty));
            }
            remove {
                DoubleDirtyHandler timePicker2HourDirty;
                DoubleDirtyHandler current = this.timePicker2HourDirtyHandler;
                do {
                    timePicker2HourDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker2HourDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2HourDirtyHandler, updated, timePicker2HourDirty);
                }
                while (!ReferenceEquals(current, timePicker2HourDirty));
            }
        }
        #endregion TimePicker2HourDirty
        /// <summary>
        /// Subscriber list read by the TimePicker2Hour setter.
        /// </summary>
        private DoubleDirtyHandler timePicker2HourDirtyHandler;


        #region TimePicker2DayDirty ...
        /// <summary>
        /// Subscription loop for the second picker's day part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker2DayDirty {
            add {
                DoubleDirtyHandler timePicker2DayDirty;
                DoubleDirtyHandler current = this.timePicker2DayDirtyHandler;
                do {
                    timePicker2DayDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker2DayDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2DayDirtyHandler, updated, timePicker2DayDirty);
                }
                while (!ReferenceEquals(current, timePicker2DayDirty));
            }
            remove {
                DoubleDirtyHandler timePicker2DayDirty;
                DoubleDirtyHandler current = this.timePicker2DayDirtyHandler;
                do {
                    timePicker2DayDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker2DayDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2DayDirtyHandler, updated, timePicker2DayDirty);
                }
                while (!ReferenceEquals(current, timePicker2DayDirty));
            }
        }
        #endregion TimePicker2DayDirty
        /// <summary>
        /// Subscriber list read by the TimePicker2Day setter.
        /// </summary>
        private DoubleDirtyHandler timePicker2DayDirtyHandler;


        #region TimePicker2MonthDirty ...
        /// <summary>
        /// Subscription loop for the second picker's month part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker2MonthDirty {
            add {
                DoubleDirtyHandler timePicker2MonthDirty;
                DoubleDirtyHandler current = this.timePicker2MonthDirtyHandler;
                do {
                    timePicker2MonthDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker2MonthDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2MonthDirtyHandler, updated, timePicker2MonthDirty);
                }
                while (!ReferenceEquals(current, timePicker2MonthDirty));
            }
            remove {
                DoubleDirtyHandler timePicker2MonthDirty;
                DoubleDirtyHandler current = this.timePicker2MonthDirtyHandler;
                do {
                    timePicker2MonthDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker2MonthDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2MonthDirtyHandler, updated, timePicker2MonthDirty);
                }
                while (!ReferenceEquals(current, timePicker2MonthDirty));
            }
        }
        #endregion TimePicker2MonthDirty
        /// <summary>
        /// Subscriber list read by the TimePicker2Month setter.
        /// </summary>
        private DoubleDirtyHandler timePicker2MonthDirtyHandler;


        #region TimePicker2YearDirty ...
        /// <summary>
        /// Subscription loop for the second picker's year part.
        /// </summary>
        public virtual event DoubleDirtyHandler TimePicker2YearDirty {
            add {
                DoubleDirtyHandler timePicker2YearDirty;
                DoubleDirtyHandler current = this.timePicker2YearDirtyHandler;
                do {
                    timePicker2YearDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(timePicker2YearDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2YearDirtyHandler, updated, timePicker2YearDirty);
                }
                while (!ReferenceEquals(current, timePicker2YearDirty));
            }
            remove {
                DoubleDirtyHandler timePicker2YearDirty;
                DoubleDirtyHandler current = this.timePicker2YearDirtyHandler;
                do {
                    timePicker2YearDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(timePicker2YearDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.timePicker2YearDirtyHandler, updated, timePicker2YearDirty);
                }
                while (!ReferenceEquals(current, timePicker2YearDirty));
            }
        }
        #endregion TimePicker2YearDirty
        /// <summary>
        /// Subscriber list read by the TimePicker2Year setter.
        /// </summary>
        private DoubleDirtyHandler timePicker2YearDirtyHandler;


        #region TargetDirty ...
        /// <summary>
        /// Subscription loop for TargetDirty, raised by the Target setter.
        /// </summary>
        public virtual event DoubleDirtyHandler TargetDirty {
            add {
                DoubleDirtyHandler targetDirty;
                DoubleDirtyHandler current = this.targetDirtyHandler;
                do {
                    targetDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(targetDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.targetDirtyHandler, updated, targetDirty);
                }
                while (!ReferenceEquals(current, targetDirty));
            }
            remove {
                DoubleDirtyHandler targetDirty;
                DoubleDirtyHandler current = this.targetDirtyHandler;
                do {
                    targetDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(targetDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.targetDirtyHandler, updated, targetDirty);
                }
                while (!ReferenceEquals(current, targetDirty));
            }
        }
        #endregion TargetDirty
        /// <summary>
        /// Subscriber list read by the Target setter.
        /// </summary>
        private DoubleDirtyHandler targetDirtyHandler;


        #region PositionDirty ...
        /// <summary>
        /// Subscription loop for PositionDirty, raised by the Position setter.
        /// </summary>
        public virtual event DoubleDirtyHandler PositionDirty {
            add {
                DoubleDirtyHandler positionDirty;
                DoubleDirtyHandler current = this.positionDirtyHandler;
                do {
                    positionDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Combine(positionDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.positionDirtyHandler, updated, positionDirty);
                }
                while (!ReferenceEquals(current, positionDirty));
            }
            remove {
                DoubleDirtyHandler positionDirty;
                DoubleDirtyHandler current = this.positionDirtyHandler;
                do {
                    positionDirty = current;
                    DoubleDirtyHandler updated = (DoubleDirtyHandler) Delegate.Remove(positionDirty, value);
                    current = Interlocked.CompareExchange<DoubleDirtyHandler>(ref this.positionDirtyHandler, updated, positionDirty);
                }
                while (!ReferenceEquals(current, positionDirty));
            }
        }
        #endregion PositionDirty
        /// <summary>
        /// Subscriber list read by the Position setter.
        /// </summary>
        private DoubleDirtyHandler positionDirtyHandler;


        #region ProgressTrigger ...
        /// <summary>
        /// Same compare-and-swap subscription pattern, typed for the two-count ProgressHandler
        /// signature.
        /// </summary>
        public virtual event ProgressHandler ProgressTrigger {
            add {
                ProgressHandler progressTrigger;
                ProgressHandler current = this.progressTriggerHandler;
                do {
                    progressTrigger = current;
                    ProgressHandler updated = (ProgressHandler)Delegate.Combine(progressTrigger, value);
                    current = Interlocked.CompareExchange<ProgressHandler>(ref this.progressTriggerHandler, updated, progressTrigger);
                }
                while (!ReferenceEquals(current, progressTrigger));
            }
            remove {
                ProgressHandler progressTrigger;
                ProgressHandler current = this.progressTriggerHandler;
                do {
                    progressTrigger = current;
                    // As with the other events, removal of the last subscriber leaves
                    // progressTriggerHandler null.
                    ProgressHandler updated = (ProgressHandler)Delegate.Remove(progressTrigger, value);
                    current = Interlocked.CompareExchange<ProgressHandler>(ref this.progressTriggerHandler, updated, progressTrigger);
                }
                while (!ReferenceEquals(current, progressTrigger));
            }
        }
        #endregion ProgressTrigger
        /// <summary>
        /// Private, so only code inside this class can invoke ProgressTrigger's handlers directly.
        /// </summary>
        private ProgressHandler progressTriggerHandler;


        #region ServoDirty ...
        /// <summary>
        /// Subscription loop for ServoDirty, raised by the Servo setter; its field is declared at
        /// the top of the class.
        /// </summary>
        public virtual event ServoEventHandler ServoDirty {
            add {
                ServoEventHandler servoDirty;
                ServoEventHandler current = this.servoDirtyHandler;
                do {
                    servoDirty = current;
                    ServoEventHandler updated = (ServoEventHandler)Delegate.Combine(servoDirty, value);
                    current = Interlocked.CompareExchange<ServoEventHandler>(ref this.servoDirtyHandler, updated, servoDirty);
                } while (!ReferenceEquals(current, servoDirty));
            }
            remove {
                ServoEventHandler servoDirty;
                ServoEventHandler current = this.servoDirtyHandler;
                do {
                    servoDirty = current;
                    ServoEventHandler updated = (ServoEventHandler)Delegate.Remove(servoDirty, value);
                    // A failed swap returns the newer list, and the loop retries the removal
                    // against it.
                    current = Interlocked.CompareExchange<ServoEventHandler>(ref this.servoDirtyHandler, updated, servoDirty);
                } while (!ReferenceEquals(current, servoDirty));
            }
		}
		#endregion ServoDirty
        #endregion events ...

        #region propertys ...

		/// <summary>
		/// Protected double for subclasses; the constructor leaves it at its default of 0.
		/// </summary>
		protected double mRecordTime;

		/// <summary>
		/// Protected flag fields. A subclass writing them directly changes the value without
		/// raising ServoDirty or MultilanguageDirty.
		/// </summary>
		protected bool mServo;
		protected bool mMultilanguage;

		/// <summary>
		/// Backing fields for the numeric properties. The constructor sets them to 0, which is also
		/// their default, so a later set to 0 raises nothing while the first nonzero set does.
		/// </summary>
		protected double mPk;
		protected double mKi;
		protected double mKd;
		protected double mAccu;
		protected double mRiseTime;
		protected double mAjustTime;
		protected double mAjustOversh;

        /// <summary>
        /// First picker's parts, stored as bytes, so each part is limited to 0 through 255; they
        /// start at 0 because the constructor does not touch them.
        /// </summary>
        protected byte mTimePicker1Second;
        protected byte mTimePicker1Minute;
        protected byte mTimePicker1Hour;
        protected byte mTimePicker1Day;
        protected byte mTimePicker1Month;
        protected byte mTimePicker1Year;


        /// <summary>
        /// Second picker's parts, with the same byte range and default of 0 as the first.
        /// </summary>
        protected byte mTimePicker2Second;
        protected byte mTimePicker2Minute;
        protected byte mTimePicker2Hour;
        protected byte mTimePicker2Day;
        protected byte mTimePicker2Month;
        protected byte mTimePicker2Year;

        /// <summary>
        /// Backing fields for Target and Position, both zeroed in the constructor.
        /// </summary>
        protected double mTarget;
        protected double mPosition;

        /// <summary>
        /// Plain auto-properties with no change event, so setting them notifies nobody; the Target
        /// and Position setters do not read them.
        /// </summary>
        public double Min { get; set; }
        public double Max { get; set; }

        /// <summary>
        /// No handler can be attached yet, so these assignments go straight to fields and raise
        /// nothing. The flags and time picker bytes keep their defaults of false and 0.
        /// </summary>
        public InterData() {
            this.mPk = 0d;
            this.mKi = 0d;
            this.mKd = 0d;
            this.mAccu = 0d;
            this.mAjustOversh = 0d;
            this.mRiseTime = 0d;
            this.mAjustTime = 0d;
            this.mTarget = 0d;
            this.mPosition = 0d;

            this.mServo = false;

            // The defaults are -50 and 50, set through the auto-properties.
            Min = -50d;
            Max = 50d;
        }

#region time picker
        /// <summary>
        /// The same compare, store, notify pattern is used by every setter below. For example, with
        /// 30 stored, setting 30 does nothing; setting 31 stores 31 and then calls handlers with
        /// 31.0, so a handler reading TimePicker1Second already sees 31.
        /// </summary>
        public virtual byte TimePicker1Second {
            get { return mTimePicker1Second; }
            set {
                if (!mTimePicker1Second.Equals(value)) {
                    mTimePicker1Second = value;
                    // Handlers run synchronously on the setter's thread. An exception from one
                    // skips the rest of the list and reaches the caller, after the field has
                    // already changed.
                    if (timePicker1SecondDirtyHandler != null) timePicker1SecondDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Minute part of the first picker; its handlers run only on an actual byte change.
        /// </summary>
        public virtual byte TimePicker1Minute {
            get { return mTimePicker1Minute; }
            set {
                if (!mTimePicker1Minute.Equals(value)) {
                    mTimePicker1Minute = value;
                    if (timePicker1MinuteDirtyHandler != null) timePicker1MinuteDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Hour part of the first picker; it notifies TimePicker1HourDirty.
        /// </summary>
        public virtual byte TimePicker1Hour {
            get { return mTimePicker1Hour; }
            set {
                if (!mTimePicker1Hour.Equals(value)) {
                    mTimePicker1Hour = value;
                    if (timePicker1HourDirtyHandler != null) timePicker1HourDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Day part of the first picker; it notifies TimePicker1DayDirty.
        /// </summary>
        public virtual byte TimePicker1Day {
            get { return mTimePicker1Day; }
            set {
                if (!mTimePicker1Day.Equals(value)) {
                    mTimePicker1Day = value;
                    if (timePicker1DayDirtyHandler != null) timePicker1DayDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Month part of the first picker; it notifies TimePicker1MonthDirty.
        /// </summary>
        public virtual byte TimePicker1Month {
            get { return mTimePicker1Month; }
            set {
                if (!mTimePicker1Month.Equals(value)) {
                    mTimePicker1Month = value;
                    if (timePicker1MonthDirtyHandler != null) timePicker1MonthDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Year part of the first picker; like the others it holds only 0 through 255.
        /// </summary>
        public virtual byte TimePicker1Year {
            get { return mTimePicker1Year; }
            set {
                if (!mTimePicker1Year.Equals(value)) {
                    mTimePicker1Year = value;
                    if (timePicker1YearDirtyHandler != null) timePicker1YearDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Second picker parts follow, each notifying its own TimePicker2 event only on change.
        /// </summary>
        public virtual byte TimePicker2Second {
            get { return mTimePicker2Second; }
            set {
                if (!mTimePicker2Second.Equals(value)) {
                    mTimePicker2Second = value;
                    if (timePicker2SecondDirtyHandler != null) timePicker2SecondDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Minute part of the second picker.
        /// </summary>
        public virtual byte TimePicker2Minute {
            get { return mTimePicker2Minute; }
            set {
                if (!mTimePicker2Minute.Equals(value)) {
                    mTimePicker2Minute = value;
                    if (timePicker2MinuteDirtyHandler != null) timePicker2MinuteDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Hour part of the second picker.
        /// </summary>
        public virtual byte TimePicker2Hour {
            get { return mTimePicker2Hour; }
            set {
                if (!mTimePicker2Hour.Equals(value)) {
                    mTimePicker2Hour = value;
                    if (timePicker2HourDirtyHandler != null) timePicker2HourDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Day part of the second picker.
        /// </summary>
        public virtual byte TimePicker2Day {
            get { return mTimePicker2Day; }
            set {
                if (!mTimePicker2Day.Equals(value)) {
                    mTimePicker2Day = value;
                    if (timePicker2DayDirtyHandler != null) timePicker2DayDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Month part of the second picker.
        /// </summary>
        public virtual byte TimePicker2Month {
            get { return mTimePicker2Month; }
            set {
                if (!mTimePicker2Month.Equals(value)) {
                    mTimePicker2Month = value;
                    if (timePicker2MonthDirtyHandler != null) timePicker2MonthDirtyHandler(value);
                }
            }
        }
        /// <summary>
        /// Year part of the second picker.
        /// </summary>
        public virtual byte TimePicker2Year {
            get { return mTimePicker2Year; }
            set {
                if (!mTimePicker2Year.Equals(value)) {
                    mTimePicker2Year = value;
                    if (timePicker2YearDirtyHandler != null) timePicker2YearDirtyHandler(value);
                }
            }
        }

#endregion

#region PID
        /// <summary>
        /// The change test uses double.Equals. NaN equals NaN there, so setting NaN twice raises
        /// once. 0.0 and -0.0 compare equal, so flipping the sign of zero raises nothing.
        /// </summary>
        public virtual double Accu {
            get { return mAccu; }
            set {
                if (!mAccu.Equals(value)) {
                    mAccu = value;
                    if (accuDirtyHandler != null) accuDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same double change test as Accu; it notifies RiseTimeDirty.
        /// </summary>
        public virtual double RiseTime {
            get { return mRiseTime; }
            set {
                if (!mRiseTime.Equals(value)) {
                    mRiseTime = value;
                    if (riseTimeDirtyHandler != null) riseTimeDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same double change test; it notifies AjustTimeDirty.
        /// </summary>
        public virtual double AjustTime {
            get { return mAjustTime; }
            set {
                if (!mAjustTime.Equals(value)) {
                    mAjustTime = value;
                    if (ajustTimeDirtyHandler != null) ajustTimeDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same double change test; it notifies AjustOvershDirty.
        /// </summary>
        public virtual double AjustOversh {
            get { return mAjustOversh; }
            set {
                if (!mAjustOversh.Equals(value)) {
                    mAjustOversh = value;
                    if (ajustOvershDirtyHandler != null) ajustOvershDirtyHandler(value);
                }
            }
        }
#endregion

#region state flags
        /// <summary>
        /// Raises only on a real transition: setting true while already true is silent, and false
        /// to true raises with true.
        /// </summary>
        public virtual bool Servo {
            get { return mServo; }
            set {
                if (!mServo.Equals(value)) {
                    mServo = value;
                    if (servoDirtyHandler != null) servoDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same transition-only rule as Servo; it notifies MultilanguageDirty.
        /// </summary>
        public virtual bool Multilanguage {
            get { return mMultilanguage; }
            set {
                if (!mMultilanguage.Equals(value)) {
                    mMultilanguage = value;
                    if (multilanguageDirtyHandler != null) multilanguageDirtyHandler(value);
                }
            }
        }
#endregion

#region pk ki kd display ...
        /// <summary>
        /// Stores the new gain and then notifies PkDirty; values are not range-checked.
        /// </summary>
        public virtual double Pk {
            get { return mPk; }
            set {
                if (!mPk.Equals(value)) {
                    mPk = value;
                    if (pkDirtyHandler != null) pkDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same pattern for Ki; it notifies KiDirty.
        /// </summary>
        public virtual double Ki {
            get { return mKi; }
            set {
                if (!mKi.Equals(value)) {
                    mKi = value;
                    if (kiDirtyHandler != null) kiDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same pattern for Kd; it notifies KdDirty.
        /// </summary>
        public virtual double Kd {
            get { return mKd; }
            set {
                if (!mKd.Equals(value)) {
                    mKd = value;
                    if (kdDirtyHandler != null) kdDirtyHandler(value);
                }
            }
        }
#endregion

        /// <summary>
        /// Accepts any double. Min and Max are not applied, so 80 is stored and reported even with
        /// Max at 50.
        /// </summary>
        public virtual double Target {
            get { return mTarget; }
            set {
                if (!mTarget.Equals(value)) {
                    mTarget = value;
                    if (targetDirtyHandler != null) targetDirtyHandler(value);
                }
            }
        }

        /// <summary>
        /// Same unclamped pattern as Target; it notifies PositionDirty with the stored value.
        /// </summary>
        public virtual double Position {
            get { return mPosition; }
            set {
                if (!mPosition.Equals(value)) {
                    mPosition = value;
                    if (positionDirtyHandler != null) positionDirtyHandler(value);
                }
            }
        }
#endregion propertys
	}
}
