/*
 * Declares public events on a SOAP HTTP client proxy class, each of which stores its multicast
 * handler list in a separate field and updates it without a lock. Every add or remove accessor
 * reads its field, builds a replacement with Delegate.Combine or Delegate.Remove, and publishes it
 * with Interlocked.CompareExchange. If another thread wrote the field in between, the accessor
 * retries from the newer list. Delegates are immutable, so each successful swap replaces the
 * entire list at once, and concurrent subscribers do not overwrite each other's changes. No
 * event's accessors touch another event's field, so the events share no state.
 */
namespace OutlookSyncDb.EwsServicesReferences {
    using System;
    using System.Web.Services;
    using System.Xml.Serialization;
    
    
    public partial class ExchangeServiceBinding : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event SyncFolderHierarchyCompletedEventHandler SyncFolderHierarchyCompleted {
            // Subscribing runs a compare-and-swap loop on ou instead of taking a lock, so
            // concurrent add and remove calls from several threads all end up in the final handler
            // list.
            add {
                // This is the only direct read of ou. Later passes work from the value that
                // CompareExchange returns, which is already the latest contents of the field.
                SyncFolderHierarchyCompletedEventHandler a = ou;
                SyncFolderHierarchyCompletedEventHandler c;
                do {
                    // c holds the list that the new delegate is built from. CompareExchange
                    // installs d only if ou still holds exactly this reference.
                    c = a;
                    // Delegate.Combine returns a new delegate and leaves c unchanged, so a failed
                    // swap throws d away without touching ou. Example: if ou is null and value is
                    // H, d is H; if ou holds G, d is G followed by H.
                    SyncFolderHierarchyCompletedEventHandler d = ((SyncFolderHierarchyCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    // CompareExchange returns what ou held at the moment of the attempt. If that
                    // equals c, the swap happened and the loop ends; otherwise a is the newer list
                    // and the next pass rebuilds d from it.
                    a = System.Threading.Interlocked.CompareExchange(ref ou, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Unsubscribing mirrors the add accessor above and differs only in building the
            // replacement with Delegate.Remove.
            remove {
                SyncFolderHierarchyCompletedEventHandler a = ou;
                SyncFolderHierarchyCompletedEventHandler c;
                do {
                    c = a;
                    // Delegate.Remove drops the last occurrence of value from c. Example: if c is
                    // G then H, removing H gives G. Removing the only handler gives null, and
                    // removing a handler that is absent returns c unchanged.
                    SyncFolderHierarchyCompletedEventHandler d = ((SyncFolderHierarchyCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    // Trace under contention: this thread reads G, another thread adds K so ou
                    // becomes G then K, and this swap fails and returns that list. The next pass
                    // removes H from G-then-K, so K is kept rather than overwritten.
                    a = System.Threading.Interlocked.CompareExchange(ref ou, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event SyncFolderItemsCompletedEventHandler SyncFolderItemsCompleted {
            // SyncFolderItemsCompleted keeps its handlers in ov with the same lock-free loop.
            // Adding here changes only ov and no other event's field.
            add {
                SyncFolderItemsCompletedEventHandler a = ov;
                SyncFolderItemsCompletedEventHandler c;
                // The do-while body always runs at least once. With no competing writer, the first
                // CompareExchange succeeds and the loop exits after a single pass.
                do {
                    c = a;
                    // Adding the same handler twice is allowed: Combine appends a second entry,
                    // and the handler runs once per entry when the combined delegate is invoked.
                    SyncFolderItemsCompletedEventHandler d = ((SyncFolderItemsCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ov, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Removal from ov follows the same retry pattern. Passing null as value leaves the
            // list as it was, because Remove then returns c.
            remove {
                SyncFolderItemsCompletedEventHandler a = ov;
                SyncFolderItemsCompletedEventHandler c;
                do {
                    c = a;
                    SyncFolderItemsCompletedEventHandler d = ((SyncFolderItemsCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    // Comparing by reference is enough even if ov changes and then returns to the
                    // same reference. d was computed from exactly the reference being replaced, so
                    // a successful swap still gives the right list.
                    a = System.Threading.Interlocked.CompareExchange(ref ov, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event CreateManagedFolderCompletedEventHandler CreateManagedFolderCompleted {
            // For CreateManagedFolderCompleted, the target field is ow. The cast on Combine's
            // result is required because Delegate.Combine is declared to return the base Delegate
            // type.
            add {
                CreateManagedFolderCompletedEventHandler a = ow;
                CreateManagedFolderCompletedEventHandler c;
                do {
                    c = a;
                    // Both operands have the event's own delegate type, so the combined delegate
                    // has that type too and the cast succeeds.
                    CreateManagedFolderCompletedEventHandler d = ((CreateManagedFolderCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ow, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // If value was subscribed twice, one remove call takes out only the later entry. The
            // handler stays attached until it has been removed as many times as it was added.
            remove {
                CreateManagedFolderCompletedEventHandler a = ow;
                CreateManagedFolderCompletedEventHandler c;
                do {
                    c = a;
                    CreateManagedFolderCompletedEventHandler d = ((CreateManagedFolderCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    // A failed swap writes nothing to ow; only the local d is discarded and
                    // rebuilt on the next pass.
                    a = System.Threading.Interlocked.CompareExchange(ref ow, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetItemCompletedEventHandler GetItemCompleted {
            // GetItemCompleted uses ox. Because only a complete new list is ever stored, code
            // reading ox at any moment sees either the old or the new invocation list, not a
            // partly built one.
            add {
                GetItemCompletedEventHandler a = ox;
                GetItemCompletedEventHandler c;
                do {
                    c = a;
                    // Combine with a null c returns value itself, which is how the first
                    // subscriber becomes the whole list.
                    GetItemCompletedEventHandler d = ((GetItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ox, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Unsubscribing from GetItemCompleted through ox. Once its last handler is removed,
            // the field goes back to null.
            remove {
                GetItemCompletedEventHandler a = ox;
                GetItemCompletedEventHandler c;
                do {
                    c = a;
                    GetItemCompletedEventHandler d = ((GetItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    // The loop ends only when the returned value equals the snapshot c, meaning no
                    // other write reached ox between the read and the swap.
                    a = System.Threading.Interlocked.CompareExchange(ref ox, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event CreateItemCompletedEventHandler CreateItemCompleted {
            // CreateItemCompleted stores its subscribers in oy, using the same add loop.
            add {
                CreateItemCompletedEventHandler a = oy;
                CreateItemCompletedEventHandler c;
                do {
                    c = a;
                    // Combine places value after the handlers already in c, so handlers run in the
                    // order they were added.
                    CreateItemCompletedEventHandler d = ((CreateItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref oy, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Removing a CreateItemCompleted handler from oy uses the same swap-and-retry
            // structure.
            remove {
                CreateItemCompletedEventHandler a = oy;
                CreateItemCompletedEventHandler c;
                do {
                    c = a;
                    CreateItemCompletedEventHandler d = ((CreateItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    // A thread that loses the race never blocks. It costs one more Remove and one
                    // more CompareExchange, and the thread keeps looping until its own write
                    // lands.
                    a = System.Threading.Interlocked.CompareExchange(ref oy, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event DeleteItemCompletedEventHandler DeleteItemCompleted {
            // DeleteItemCompleted uses oz as its field. Only the delegate type and the field
            // differ from the accessors above.
            add {
                DeleteItemCompletedEventHandler a = oz;
                DeleteItemCompletedEventHandler c;
                do {
                    c = a;
                    DeleteItemCompletedEventHandler d = ((DeleteItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    // Example with two concurrent adds to an empty oz: one thread swaps null for
                    // A. The other's swap returns A, so it retries and stores A then B; both
                    // handlers survive.
                    a = System.Threading.Interlocked.CompareExchange(ref oz, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Removal from oz keeps whatever other threads added or removed in the meantime,
            // because each retry starts from the list CompareExchange just returned.
            remove {
                DeleteItemCompletedEventHandler a = oz;
                DeleteItemCompletedEventHandler c;
                do {
                    c = a;
                    DeleteItemCompletedEventHandler d = ((DeleteItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref oz, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event UpdateItemCompletedEventHandler UpdateItemCompleted {
            // UpdateItemCompleted keeps its list in pa.
            add {
                UpdateItemCompletedEventHandler a = pa;
                UpdateItemCompletedEventHandler c;
                do {
                    // On a retry, a already holds the current pa returned by the failed swap, so
                    // the loop does not read the field again.
                    c = a;
                    UpdateItemCompletedEventHandler d = ((UpdateItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pa, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Unsubscribing from UpdateItemCompleted via pa.
            remove {
                UpdateItemCompletedEventHandler a = pa;
                UpdateItemCompletedEventHandler c;
                do {
                    c = a;
                    // Removing a handler that was never added returns c itself. The swap then
                    // stores the same reference back, and the call has no visible effect.
                    UpdateItemCompletedEventHandler d = ((UpdateItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pa, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event SendItemCompletedEventHandler SendItemCompleted {
            // SendItemCompleted subscribers live in pb.
            add {
                SendItemCompletedEventHandler a = pb;
                SendItemCompletedEventHandler c;
                do {
                    c = a;
                    // Subscribing null adds nothing: Combine(c, null) returns c, and the swap puts
                    // the same reference back into pb.
                    SendItemCompletedEventHandler d = ((SendItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pb, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pb uses the same compare-and-swap retry.
            remove {
                SendItemCompletedEventHandler a = pb;
                SendItemCompletedEventHandler c;
                do {
                    c = a;
                    SendItemCompletedEventHandler d = ((SendItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pb, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event MoveItemCompletedEventHandler MoveItemCompleted {
            // MoveItemCompleted uses pc as its target.
            add {
                MoveItemCompletedEventHandler a = pc;
                MoveItemCompletedEventHandler c;
                do {
                    c = a;
                    MoveItemCompletedEventHandler d = ((MoveItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pc, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pc.
            remove {
                MoveItemCompletedEventHandler a = pc;
                MoveItemCompletedEventHandler c;
                do {
                    c = a;
                    // If value is itself multicast, Remove takes it out only when its whole
                    // invocation list appears as a contiguous run at the end-most matching
                    // position in c. Otherwise c is returned unchanged.
                    MoveItemCompletedEventHandler d = ((MoveItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pc, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event CopyItemCompletedEventHandler CopyItemCompleted {
            // CopyItemCompleted handlers are held in pd.
            add {
                CopyItemCompletedEventHandler a = pd;
                CopyItemCompletedEventHandler c;
                do {
                    c = a;
                    // The locals and the cast are all of the event's delegate type, so only
                    // handlers of that type can be stored in pd through this accessor.
                    CopyItemCompletedEventHandler d = ((CopyItemCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pd, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // Unsubscribing from CopyItemCompleted via pd.
            remove {
                CopyItemCompletedEventHandler a = pd;
                CopyItemCompletedEventHandler c;
                do {
                    c = a;
                    CopyItemCompletedEventHandler d = ((CopyItemCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pd, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event CreateAttachmentCompletedEventHandler CreateAttachmentCompleted {
            // CreateAttachmentCompleted uses pe.
            add {
                CreateAttachmentCompletedEventHandler a = pe;
                CreateAttachmentCompletedEventHandler c;
                do {
                    c = a;
                    CreateAttachmentCompletedEventHandler d = ((CreateAttachmentCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    // If a remove on another thread commits first, this swap returns the shortened
                    // list, and the retry appends value to that list instead.
                    a = System.Threading.Interlocked.CompareExchange(ref pe, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pe.
            remove {
                CreateAttachmentCompletedEventHandler a = pe;
                CreateAttachmentCompletedEventHandler c;
                do {
                    c = a;
                    CreateAttachmentCompletedEventHandler d = ((CreateAttachmentCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pe, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event DeleteAttachmentCompletedEventHandler DeleteAttachmentCompleted {
            // DeleteAttachmentCompleted uses pf.
            add {
                DeleteAttachmentCompletedEventHandler a = pf;
                DeleteAttachmentCompletedEventHandler c;
                do {
                    c = a;
                    DeleteAttachmentCompletedEventHandler d = ((DeleteAttachmentCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pf, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pf.
            remove {
                DeleteAttachmentCompletedEventHandler a = pf;
                DeleteAttachmentCompletedEventHandler c;
                do {
                    c = a;
                    // Example: c is A, B, C and value is B, so d becomes A then C. A and C keep
                    // their relative order.
                    DeleteAttachmentCompletedEventHandler d = ((DeleteAttachmentCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pf, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetAttachmentCompletedEventHandler GetAttachmentCompleted {
            // GetAttachmentCompleted handlers are stored in pg.
            add {
                GetAttachmentCompletedEventHandler a = pg;
                GetAttachmentCompletedEventHandler c;
                do {
                    c = a;
                    GetAttachmentCompletedEventHandler d = ((GetAttachmentCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pg, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pg.
            remove {
                GetAttachmentCompletedEventHandler a = pg;
                GetAttachmentCompletedEventHandler c;
                do {
                    c = a;
                    GetAttachmentCompletedEventHandler d = ((GetAttachmentCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pg, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetDelegateCompletedEventHandler GetDelegateCompleted {
            // GetDelegateCompleted uses ph. On a new instance where ph has never been assigned,
            // the first pass reads null and stores value directly.
            add {
                GetDelegateCompletedEventHandler a = ph;
                GetDelegateCompletedEventHandler c;
                do {
                    c = a;
                    GetDelegateCompletedEventHandler d = ((GetDelegateCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ph, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for ph. Removing from a null list gives null, so unsubscribing
            // before any subscription leaves ph null.
            remove {
                GetDelegateCompletedEventHandler a = ph;
                GetDelegateCompletedEventHandler c;
                do {
                    c = a;
                    GetDelegateCompletedEventHandler d = ((GetDelegateCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ph, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event AddDelegateCompletedEventHandler AddDelegateCompleted {
            // AddDelegateCompleted uses pi.
            add {
                AddDelegateCompletedEventHandler a = pi;
                AddDelegateCompletedEventHandler c;
                do {
                    c = a;
                    AddDelegateCompletedEventHandler d = ((AddDelegateCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pi, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pi.
            remove {
                AddDelegateCompletedEventHandler a = pi;
                AddDelegateCompletedEventHandler c;
                do {
                    c = a;
                    AddDelegateCompletedEventHandler d = ((AddDelegateCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pi, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event RemoveDelegateCompletedEventHandler RemoveDelegateCompleted {
            // RemoveDelegateCompleted uses pj.
            add {
                RemoveDelegateCompletedEventHandler a = pj;
                RemoveDelegateCompletedEventHandler c;
                do {
                    c = a;
                    RemoveDelegateCompletedEventHandler d = ((RemoveDelegateCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pj, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pj.
            remove {
                RemoveDelegateCompletedEventHandler a = pj;
                RemoveDelegateCompletedEventHandler c;
                do {
                    c = a;
                    RemoveDelegateCompletedEventHandler d = ((RemoveDelegateCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pj, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event UpdateDelegateCompletedEventHandler UpdateDelegateCompleted {
            // UpdateDelegateCompleted uses pk.
            add {
                UpdateDelegateCompletedEventHandler a = pk;
                UpdateDelegateCompletedEventHandler c;
                do {
                    c = a;
                    UpdateDelegateCompletedEventHandler d = ((UpdateDelegateCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pk, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pk.
            remove {
                UpdateDelegateCompletedEventHandler a = pk;
                UpdateDelegateCompletedEventHandler c;
                do {
                    c = a;
                    UpdateDelegateCompletedEventHandler d = ((UpdateDelegateCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pk, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event CreateUserConfigurationCompletedEventHandler CreateUserConfigurationCompleted {
            // CreateUserConfigurationCompleted uses pl.
            add {
                CreateUserConfigurationCompletedEventHandler a = pl;
                CreateUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    CreateUserConfigurationCompletedEventHandler d = ((CreateUserConfigurationCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pl, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pl.
            remove {
                CreateUserConfigurationCompletedEventHandler a = pl;
                CreateUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    CreateUserConfigurationCompletedEventHandler d = ((CreateUserConfigurationCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pl, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event DeleteUserConfigurationCompletedEventHandler DeleteUserConfigurationCompleted {
            // DeleteUserConfigurationCompleted uses pm.
            add {
                DeleteUserConfigurationCompletedEventHandler a = pm;
                DeleteUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    DeleteUserConfigurationCompletedEventHandler d = ((DeleteUserConfigurationCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pm, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pm.
            remove {
                DeleteUserConfigurationCompletedEventHandler a = pm;
                DeleteUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    DeleteUserConfigurationCompletedEventHandler d = ((DeleteUserConfigurationCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pm, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetUserConfigurationCompletedEventHandler GetUserConfigurationCompleted {
            // GetUserConfigurationCompleted uses pn.
            add {
                GetUserConfigurationCompletedEventHandler a = pn;
                GetUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    GetUserConfigurationCompletedEventHandler d = ((GetUserConfigurationCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pn, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pn.
            remove {
                GetUserConfigurationCompletedEventHandler a = pn;
                GetUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    GetUserConfigurationCompletedEventHandler d = ((GetUserConfigurationCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pn, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event UpdateUserConfigurationCompletedEventHandler UpdateUserConfigurationCompleted {
            // UpdateUserConfigurationCompleted uses po.
            add {
                UpdateUserConfigurationCompletedEventHandler a = po;
                UpdateUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    UpdateUserConfigurationCompletedEventHandler d = ((UpdateUserConfigurationCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref po, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for po.
            remove {
                UpdateUserConfigurationCompletedEventHandler a = po;
                UpdateUserConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    UpdateUserConfigurationCompletedEventHandler d = ((UpdateUserConfigurationCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref po, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetUserAvailabilityCompletedEventHandler GetUserAvailabilityCompleted {
            // GetUserAvailabilityCompleted uses pp.
            add {
                GetUserAvailabilityCompletedEventHandler a = pp;
                GetUserAvailabilityCompletedEventHandler c;
                do {
                    c = a;
                    GetUserAvailabilityCompletedEventHandler d = ((GetUserAvailabilityCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pp, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pp.
            remove {
                GetUserAvailabilityCompletedEventHandler a = pp;
                GetUserAvailabilityCompletedEventHandler c;
                do {
                    c = a;
                    GetUserAvailabilityCompletedEventHandler d = ((GetUserAvailabilityCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pp, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetUserOofSettingsCompletedEventHandler GetUserOofSettingsCompleted {
            // GetUserOofSettingsCompleted uses pq.
            add {
                GetUserOofSettingsCompletedEventHandler a = pq;
                GetUserOofSettingsCompletedEventHandler c;
                do {
                    c = a;
                    GetUserOofSettingsCompletedEventHandler d = ((GetUserOofSettingsCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pq, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pq.
            remove {
                GetUserOofSettingsCompletedEventHandler a = pq;
                GetUserOofSettingsCompletedEventHandler c;
                do {
                    c = a;
                    GetUserOofSettingsCompletedEventHandler d = ((GetUserOofSettingsCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pq, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event SetUserOofSettingsCompletedEventHandler SetUserOofSettingsCompleted {
            // SetUserOofSettingsCompleted uses pr, separate from pq, so handlers for the get and
            // set events are tracked independently.
            add {
                SetUserOofSettingsCompletedEventHandler a = pr;
                SetUserOofSettingsCompletedEventHandler c;
                do {
                    c = a;
                    SetUserOofSettingsCompletedEventHandler d = ((SetUserOofSettingsCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pr, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pr.
            remove {
                SetUserOofSettingsCompletedEventHandler a = pr;
                SetUserOofSettingsCompletedEventHandler c;
                do {
                    c = a;
                    SetUserOofSettingsCompletedEventHandler d = ((SetUserOofSettingsCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pr, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetServiceConfigurationCompletedEventHandler GetServiceConfigurationCompleted {
            // GetServiceConfigurationCompleted uses ps.
            add {
                GetServiceConfigurationCompletedEventHandler a = ps;
                GetServiceConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    GetServiceConfigurationCompletedEventHandler d = ((GetServiceConfigurationCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ps, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for ps.
            remove {
                GetServiceConfigurationCompletedEventHandler a = ps;
                GetServiceConfigurationCompletedEventHandler c;
                do {
                    c = a;
                    GetServiceConfigurationCompletedEventHandler d = ((GetServiceConfigurationCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref ps, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event GetMailTipsCompletedEventHandler GetMailTipsCompleted {
            // GetMailTipsCompleted uses pt.
            add {
                GetMailTipsCompletedEventHandler a = pt;
                GetMailTipsCompletedEventHandler c;
                do {
                    c = a;
                    GetMailTipsCompletedEventHandler d = ((GetMailTipsCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pt, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pt.
            remove {
                GetMailTipsCompletedEventHandler a = pt;
                GetMailTipsCompletedEventHandler c;
                do {
                    c = a;
                    GetMailTipsCompletedEventHandler d = ((GetMailTipsCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pt, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }

        /// <remarks/>
        public event PlayOnPhoneCompletedEventHandler PlayOnPhoneCompleted {
            // PlayOnPhoneCompleted uses pu, with the same add loop as every other event here.
            add {
                PlayOnPhoneCompletedEventHandler a = pu;
                PlayOnPhoneCompletedEventHandler c;
                do {
                    c = a;
                    PlayOnPhoneCompletedEventHandler d = ((PlayOnPhoneCompletedEventHandler)(System.Delegate.Combine(c, value)));
                    // Code that copied pu before this swap keeps the older list; only later reads
                    // of pu see the added handler.
                    a = System.Threading.Interlocked.CompareExchange(ref pu, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
            // The remove side for pu. A caller that read pu earlier still holds a list that
            // includes the removed handler.
            remove {
                PlayOnPhoneCompletedEventHandler a = pu;
                PlayOnPhoneCompletedEventHandler c;
                do {
                    c = a;
                    PlayOnPhoneCompletedEventHandler d = ((PlayOnPhoneCompletedEventHandler)(System.Delegate.Remove(c, value)));
                    a = System.Threading.Interlocked.CompareExchange(ref pu, d, c);
                }
                while ((object.ReferenceEquals(a, c) == false));
            }
        }
    }
}
