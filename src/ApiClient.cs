/*
 * Plain data holders with no behaviour: a model with its update entries, a storey bound to a layer
 * index and path, and an import result bundling storeys with mesh and storey counts.
 */
using System.Collections.Generic;
using Rhino;

namespace ZaldeRen
{
    internal sealed class ModelItem
    {
        public string Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new instance can take updates without a null check.
        /// </summary>
        public List<UpdateItem> Updates { get; set; } = new List<UpdateItem>();
    }

    internal sealed class UpdateItem
    {
        public string Id { get; set; }
        public string Label { get; set; }
    }

    internal sealed class StoreyLayerInfo
    {
        public int LayerIndex { get; set; }
        public string FullPath { get; set; }
        public string Label { get; set; }
        public int Order { get; set; }
        public bool Visible { get; set; }
    }

    internal sealed class ImportResultInfo
    {
        public List<StoreyLayerInfo> Storeys { get; set; } = new List<StoreyLayerInfo>();
        public int MeshCount { get; set; }
        public int StoreyCount { get; set; }
    }
}
