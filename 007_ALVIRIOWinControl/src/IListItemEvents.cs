using System;

namespace ALVIRIO.Win.Control {
  /// <summary>
  /// Type declaration of the IListItemChanged event handler
  /// </summary>
  public delegate void IListItemChangedEventHandler( object sender,
                                                     IListItemChangedEventArgs e );

  /// <summary>
  /// Type declaration of the IListItemInserted event handler
  /// </summary>
  public delegate void IListItemInsertedEventHandler( object sender,
                                                      IListItemInsertedEventArgs e );

  /// <summary>
  /// Type declaration of the IListItemRemoved event handler
  /// </summary>
  /// <remarks>
  /// This event should be used anytime an existing object is removed
  /// from the IList
  /// </remarks>
  public delegate void IListItemRemovedEventHandler( object sender,
                                                     IListItemRemovedEventArgs e );
}
