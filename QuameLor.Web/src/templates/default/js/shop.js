// 前台脚本：模板与页面代码调用的函数（地区下拉框、购物车、收藏、会员中心的按钮）
var ShopRoot = document.currentScript.getAttribute('data-root');

// 以表单方式 POST 到 url，done 收到返回的文本
function ShopPost(url, data, done) {
    var xhr = new XMLHttpRequest(), pairs = [];
    for (var name in data) pairs.push(encodeURIComponent(name) + '=' + encodeURIComponent(data[name]));
    xhr.open('POST', url, true);
    xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    xhr.onload = function () { done(xhr.responseText); };
    xhr.send(pairs.join('&'));
}

// 下拉框 id 填入 parentid 的下级地区（parentid 为空时只留“请选择”），选中 value
function GetCity(id, parentid, value) {
    var list = document.getElementById(id);
    list.innerHTML = '<option value="">请选择</option>';
    if (parentid === '') return;
    var xhr = new XMLHttpRequest();
    xhr.open('GET', ShopRoot + 'admin/plugin/getcity.aspx?parentid=' + encodeURIComponent(parentid), true);
    xhr.onload = function () { list.innerHTML += xhr.responseText; if (value) list.value = value; };
    xhr.send();
}

// 商品页的购买表单：productinfo 的尺码（第 4 项）和数量（第 10 项）换成所选的，加入后打开购物车
function AddToCart(form) {
    var info = form.productinfo.value.split('+');
    if (form.size && form.size.value === '') { alert('请选择尺码'); return false; }
    info[3] = form.size ? form.size.value : '';
    info[9] = form.quantity.value;
    ShopPost(form.action, { Option: 'add', productinfo: info.join('+') + '|' }, function (text) {
        if (text == 'ok') location.href = form.action; else alert('加入购物车失败');
    });
    return false;
}

function AddFavourite(id) {
    ShopPost(ShopRoot + 'membercenter/Favourite.aspx', { AddCart: id }, function (text) {
        alert(text == 'ok' ? '已加入收藏' : '收藏失败');
    });
}

// 页头的购物车件数与金额（加入、修改、删除后页面重新载入，随之更新）
function ShowCartCount() {
    ShopPost(ShopRoot + 'product/shoppingcart.aspx', { Option: 'getshoppingcartcount' }, function (text) {
        var cart = JSON.parse(text).count;
        document.getElementById('cartcount').innerHTML = '（' + cart.count + ' 件，￥' + cart.sumprice.toFixed(2) + '）';
    });
}

// 购物车的修改与删除，完成后显示更新后的购物车
function UpdateCart(id, quantity) {
    ShopPost(ShopRoot + 'product/shoppingcart.aspx', { Option: 'update', id: id, quantity: quantity }, function () { location.reload(); });
}

function DelCart(id, type, time) {
    if (confirm('确定要从购物车删除这件商品吗？'))
        ShopPost(ShopRoot + 'product/shoppingcart.aspx', { Option: 'delete', id: id, type: type, time: time }, function () { location.reload(); });
}

// 会员中心的按钮：问过后把 Option 和 id 发给当前页面，然后刷新
function MemberAction(option, id, question, failed) {
    if (confirm(question))
        ShopPost(location.pathname, { Option: option, id: id }, function (text) {
            if (text != 'ok') alert(failed);
            location.reload();
        });
}

function DeleteAddress(id) { MemberAction('del', id, '确定要删除这个收货地址吗？', '删除失败'); }

function CancelOrder(id) { MemberAction('cancel', id, '确定要取消这个订单吗？', '这个订单不能取消'); }

function ConfirmOrder(id) { MemberAction('confirm', id, '确认已收到货物吗？', '这个订单还不能签收'); }

function Del(id, link) { MemberAction('del', id, '确定要删除这个收藏吗？', '删除失败'); }
