// The Connect web UI's path from the dashboard by clicks, each result read back from the page:
// node --experimental-websocket tests/EventBrokerWeb/Browser/cdp.js tests/ConnectWeb/Browser/jobs.js
// (site started by Elmerio.Connect.Web/Hosting/run-site.sh; CONNECTWEB gives another address).
const base = process.env.CONNECTWEB || 'http://127.0.0.1:8081';
module.exports = async (b) => {
  const ok = (job, cond, detail) => b.log((cond ? 'PASS ' : 'FAIL ') + job + (detail !== undefined ? ' -> ' + JSON.stringify(detail) : ''));
  const ready = async () => { await b.sleep(800); for (let i = 0; i < 50 && await b.eval('document.readyState') !== 'complete'; i++) await b.sleep(200); await b.sleep(1500); };
  // Clicks the first element of a selector (and text) that the page shows with a size, once the page has loaded it.
  const click = async (sel, text) => {
    for (let i = 0; i < 40; i++) {
      if (await b.eval(`(() => { const e = Array.from(document.querySelectorAll(${JSON.stringify(sel)})).find(e => e.getBoundingClientRect().width > 0 && e.getBoundingClientRect().height > 0 && (${JSON.stringify(text || null)} === null || (e.innerText || e.value || '').trim() === ${JSON.stringify(text)})); if (e) e.click(); return !!e; })()`)) return ready();
      await b.sleep(500);
    }
    throw new Error('nothing to click: ' + sel + ' ' + (text || ''));
  };
  const main = () => b.eval(`document.querySelector('main').innerText`);
  // The page's text once it passes the check (the parts of a page load after it, one by one), or after 10 seconds.
  const mainOnce = async (check) => { let text = ''; for (let i = 0; i < 20 && !check(text = await main()); i++) await b.sleep(500); return text; };
  const menu = async (sel) => { await click('.OperationButton'); await b.sleep(1500); await click(sel); };
  const stamp = Date.now().toString().slice(-6);
  const csv = require('path').join(require('os').tmpdir(), 'connectweb-' + stamp + '.csv');
  require('fs').writeFileSync(csv, 'EmployeeId,First Name,Surname,Department\n1001,Ada,Lovelace,Engineering\n1002,Grace,Hopper,Research\n1003,Alan,Turing,Research\n');

  await b.goto(base + '/');
  await click('nav a', 'About'); ok('about page', (await main()).includes('Plug-ins reported by the service'));
  await click('nav a', 'Plugins'); await click('ul.plugins a[href$="/Extensibility/Locker/LockersIndex"]');
  ok('plug-in link leads to its page', (await b.url()).endsWith('/Extensibility/Locker/LockersIndex'));
  await click('nav a', 'Data connectors');
  await click('a', 'Add connector'); await click('input[type=submit]', 'Next');
  await b.fill('#ConnectorDetails_DisplayName', 'Staff ' + stamp); await b.fill('#FilePath', csv); await b.fill('#ConnectorDetails_DeletionThreshold', '10');
  await b.check('#Local'); // once an FTP agent exists, the form starts on it (a remote file)
  await click('input[type=submit]', 'Save');
  await click('a', 'Apply schema provider');
  ok('apply schema provider in the layout', await b.eval(`!!document.querySelector('nav a')`));
  await click('input[type=submit]', 'Next'); await click('input[type=submit]', 'Apply');
  await click('button', 'Import all');
  ok('connector imported, statistics count', /Entities\s+3/.test(await mainOnce(text => /Entities\s+3/.test(text))));
  // A field of the applied schema is edited into the key.
  const row = `Array.from(document.querySelectorAll('main tr')).find(r => r.innerText.trim().startsWith('EmployeeId'))`;
  for (let i = 0; i < 20 && !await b.eval(`!!${row}`); i++) await b.sleep(500);
  await b.eval(`${row}.querySelector('a[href*=UpdateConnectorSchemaRow]').click()`); await ready();
  await b.check('#Key'); await click('input[type=submit]', 'Save');
  ok('schema row edited into the key', /EmployeeId\s+string\s+yes/.test(await mainOnce(text => /EmployeeId\s+string\s+yes/.test(text))));
  // A failed remote call shows the API's reason: an agent's Test at a closed port, a second agent with a taken name.
  const agent = async (port) => {
    await click('nav a', 'Remote agents'); await click('a', 'New agent'); await click('input[type=submit]', 'Next');
    await b.fill('#AgentDetails_DisplayName', 'Drop ' + stamp); await b.fill('#Uri', 'ftp://127.0.0.1:' + port + '/in/'); await click('input[type=submit]', 'Save');
  };
  await agent(1); await click('main button', 'Test');
  ok('agent test shows the API\'s reason', (await main()).includes('cannot reach 127.0.0.1:1'), (await main()).split('\n')[0]);
  await agent(2);
  ok('taken agent name shows the API\'s reason', (await main()).includes('Drop ' + stamp + ' already exists'), (await main()).split('\n')[0]);

  await click('nav a', 'Directory adapters'); await click('a', 'Add adapter');
  await b.fill('#AdapterName', 'Staff ' + stamp); await b.fill('#ContainerName', 'Staff' + stamp); await b.fill('#ObjectClass', 'person' + stamp);
  await b.eval(`(() => { const s = document.querySelector('#BaseConnectorId'); s.value = Array.from(s.options).find(o => o.text === 'Staff ${stamp}').value; })()`);
  await click('input[type=submit]', 'Next'); await b.fill('#Template', 'CN=[EmployeeId]'); await click('input[type=submit]', 'Save');
  await click('a', 'Add transformation'); await click('a', 'Move');
  await b.fill('textarea', 'First Name::GivenName'); await click('input[type=submit]', 'Save');
  await click('a', 'Add transformation'); await click('a', 'ConstantValue');
  await b.fill('#Target', 'Company'); await b.fill('#Type', 'String'); await b.fill('#Value', 'Acme'); await click('input[type=submit]', 'Save');
  await click('ol.transformations li:nth-child(2) form[action*=MoveTransformationUp] button');
  const order = await b.all('ol.transformations li .name');
  const schema = await b.all('ul.schema li');
  ok('two transformations added and reordered', order.join() === 'ConstantValue,Move', order);
  ok('schema after transformations', schema.includes('GivenName') && schema.includes('Company'), schema);
  await click('a', 'Add transformation'); await click('a', 'Multivalue.GenerateDNs');
  const input = await b.eval(`document.querySelector('#Input').value`);
  await click('input[type=submit]', 'Save');
  ok('DN generator takes the key field and saves', input === 'EmployeeId' && (await b.all('ol.transformations li .name')).includes('Multivalue.GenerateDNs'), input);
  await click('button', 'Enable');

  await click('nav a[href$="/Locker/LockersIndex"]'); await menu('a[href$="/Locker/AddLocker"]');
  await b.fill('#DisplayName', 'People ' + stamp); await b.fill('#ClassName', 'person'); await click('form input[type=submit]');
  await click('a[href*=LockerApplySchemaProvider]'); await b.sleep(2000);
  await b.eval(`(() => { const s = document.querySelector('select[name=AdapterId]'); s.value = Array.from(s.options).find(o => o.text === 'Staff ${stamp}').value; s.dispatchEvent(new Event('change')); })()`);
  await b.sleep(2000); await click('input[id^=SchemaResultForm][type=submit]');
  ok('locker schema from the adapter', (await main()).includes('GivenName'));
  await click('nav a[href$="/Locker/LockersIndex"]'); await click('.OperationButton'); await b.sleep(1500);
  const offScreen = await b.eval(`Array.from(document.querySelectorAll('#LockerFunctionsForm input[type=submit]')).filter(e => { const r = e.getBoundingClientRect(); return r.left < 0 || document.elementFromPoint(r.left + 1, r.top + r.height / 2) !== e; }).map(e => e.id)`);
  ok('lockers operations buttons on-screen', offScreen.length === 0, offScreen);

  await click('nav a', 'Links'); await menu('a[href$="/Link/AddLink"]');
  await b.fill('#DisplayName', 'Staff to People ' + stamp); await b.check('#IsIncomingProvisionOnSourceCreate');
  for (const [sel, name] of [['select[name=AdapterId]', 'Staff '], ['select[name=LockerId]', 'People ']]) {
    await b.eval(`(() => { const s = document.querySelector('${sel}'); s.value = Array.from(s.options).find(o => o.text === '${name + stamp}').value; })()`);
  }
  await click('#ConfigureLinkFormSubmit');
  for (const field of ['EmployeeId', 'Surname', 'Department']) {
    await click('a[href*="Link/AddJoin"]');
    await b.fill('select[name=AdapterField]', field); await b.fill('select[name=LockerField]', field); await click('[id^=AddJoin][id$=Submit]');
  }
  await click('a[href*="Link/UpdateMappings"]');
  for (const field of ['EmployeeId', 'Surname', 'Department']) {
    await b.eval(`(() => { const s = document.querySelectorAll('.add-mapping select'); s[0].value = '${field}'; s[2].value = '${field}'; document.querySelector('.add-mapping button').click(); })()`);
  }
  await click('[id^=LinkMappingUpdateForm][id$=Submit]');
  ok('joins and mappings', /Surname\s+Surname[\s\S]*Department\s+Modify\s+Department/.test(await main()));
  // The delete buttons of a join and of an incoming filter on the disabled link ask first; accepted, the item goes.
  const deleteForms = (action) => `Array.from(document.querySelectorAll('form[action*="Link/${action}"]'))`;
  await b.eval(`window.confirm = () => true; ${deleteForms('DeleteJoin')}.find(f => f.closest('tr').innerText.includes('Department')).querySelector('input[type=submit]').click()`); await ready();
  ok('join deleted after its confirmation', (await b.url()).includes('/LinkDetails') && await b.eval(`${deleteForms('DeleteJoin')}.length`) === 2, await b.url());
  await click('[id^=LinkFiltersAddIncomingFilterButton]');
  await b.fill('select[name=OperatorType]', 'Equal'); await b.fill('#FilterValue', '1001'); await click('[id^=AddIncomingFilterForm][id$=Submit]');
  const filtersAdded = await b.eval(`${deleteForms('DeleteIncomingFilter')}.length`);
  await b.eval(`window.confirm = () => true; ${deleteForms('DeleteIncomingFilter')}[0].querySelector('input[type=submit]').click()`); await ready();
  ok('incoming filter added, then deleted after its confirmation', filtersAdded === 1 && (await b.url()).includes('/LinkDetails') && await b.eval(`${deleteForms('DeleteIncomingFilter')}.length`) === 0, await b.url());
  await menu('.function-dialog form[action*="Link/Enable"] input[type=submit]');
  await menu('#LinkDetailsFunctionsBaselineTextButton');
  ok('link baselined: 3 entities synchronised', /\n3\n/.test(await mainOnce(text => /\n3\n/.test(text))));
  // The Lockers operations on the ticked locker, which stays ticked through the list's 5-second refresh: Clear (its
  // confirmation accepted), then Baseline through its link, each one AJAX post and a reload.
  for (const [operation, count] of [['Clear', 0], ['BaselineSyncLockersText', 3]]) {
    await click('nav a[href$="/Locker/LockersIndex"]');
    await b.eval(`window.confirm = () => true; Array.from(document.querySelectorAll('.LockerSelections')).find(c => c.parentNode.innerText.includes('People ${stamp}')).click()`);
    await b.sleep(6000); await menu('#LockerFunctions' + operation + 'Button');
    const shown = (await mainOnce(text => text.includes('People ' + stamp + ' - ' + count))).split('\n').find(l => l.includes('People ' + stamp)) || '';
    ok('lockers operation ' + operation + ' on the ticked locker', (await b.url()).endsWith('/LockersIndex') && shown.trim().endsWith(' - ' + count), shown);
  }

  await click('nav a[href$="/Locker/LockersIndex"]'); await click('a', 'People ' + stamp);
  await click('main a[href*="Locker/SearchEntities"]');
  await click('main table tbody tr a'); await b.sleep(2000);
  const entity = await b.eval(`document.querySelector('main table tbody tr td div').innerText`);
  ok('locker entity viewed', entity.includes('Surname'), entity.split('\n').slice(0, 4));
  await b.eval(`Array.from(document.querySelectorAll('main table tbody a')).find(a => a.href.includes("'Surname'")).click()`); await b.sleep(3000);
  const origin = await b.eval(`document.querySelector('[id*="-Surname-"]').innerText`);
  ok('value origin viewed', origin.includes('Adapter'), origin.replace(/\s+/g, ' ').slice(0, 200));

  // A second adapter over the connector, linked to the same locker, gives the locker's fields a second partition.
  await click('nav a', 'Directory adapters'); await click('a', 'Add adapter');
  await b.fill('#AdapterName', 'Contractors ' + stamp); await b.fill('#ContainerName', 'Contractors' + stamp); await b.fill('#ObjectClass', 'contractor' + stamp);
  await b.eval(`(() => { const s = document.querySelector('#BaseConnectorId'); s.value = Array.from(s.options).find(o => o.text === 'Staff ${stamp}').value; })()`);
  await click('input[type=submit]', 'Next'); await b.fill('#Template', 'CN=[EmployeeId]'); await click('input[type=submit]', 'Save');
  await click('nav a', 'Links'); await menu('a[href$="/Link/AddLink"]');
  await b.fill('#DisplayName', 'Contractors to People ' + stamp);
  for (const [sel, name] of [['select[name=AdapterId]', 'Contractors '], ['select[name=LockerId]', 'People ']]) {
    await b.eval(`(() => { const s = document.querySelector('${sel}'); s.value = Array.from(s.options).find(o => o.text === '${name + stamp}').value; })()`);
  }
  await click('#ConfigureLinkFormSubmit');
  const icons = await b.eval(`Array.from(document.querySelectorAll('main img')).map(i => i.naturalWidth)`);
  ok('the link page\'s icons are shown', icons.length > 0 && icons.every(w => w === 16), icons);

  // The locker field's priority: both adapters added to its set, the sequence reordered by the widget and saved.
  await click('nav a[href$="/Locker/LockersIndex"]'); await click('a', 'People ' + stamp);
  await click('#EditPrioritySurname');
  const set = () => b.all('.LockerEditPrioritySetPriorityContainer .FaintBorder > div:not(:last-child)');
  await click('.AddToPriorityForm input[type=submit]'); await click('.AddToPriorityForm input[type=submit]');
  const before = await set();
  ok('two partitions in the field\'s set', before.length === 2 && before.every(n => / \d+$/.test(n)), before);
  await click('a[id^=editSequenceButtonId]');
  const shown = await b.all('ol.sequence .name');
  await click('ol.sequence li:first-child button.down');
  const moved = await b.all('ol.sequence .name');
  const posted = await b.eval(`document.querySelector('[id^=SequenceStrReal]').value.split('::').length`);
  ok('sequence widget moves a partition down', shown.join() === before.join() && moved.join() === [before[1], before[0]].join() && posted === 2, { shown, moved });
  await click('[id^=LockerPrioritySequenceUpdate][id$=Submit]');
  const after = await set();
  ok('reordered sequence saved and shown', after.join() === [before[1], before[0]].join(), { before, after });

  // A second locker linked to the first adapter gives the adapter's fields a second locker.
  await click('nav a[href$="/Locker/LockersIndex"]'); await menu('a[href$="/Locker/AddLocker"]');
  await b.fill('#DisplayName', 'Archive ' + stamp); await b.fill('#ClassName', 'person'); await click('form input[type=submit]');
  await click('nav a', 'Links'); await menu('a[href$="/Link/AddLink"]');
  await b.fill('#DisplayName', 'Staff to Archive ' + stamp);
  for (const [sel, name] of [['select[name=AdapterId]', 'Staff '], ['select[name=LockerId]', 'Archive ']]) {
    await b.eval(`(() => { const s = document.querySelector('${sel}'); s.value = Array.from(s.options).find(o => o.text === '${name + stamp}').value; })()`);
  }
  await click('#ConfigureLinkFormSubmit');
  await click('main a', 'Staff ' + stamp);
  ok('the link page\'s adapter name leads to the adapter page', await b.text('h2.adapter-name') === 'Staff ' + stamp, await b.url());

  // The adapter field's priority from the adapter page: both lockers added to its set, reordered by the widget and saved.
  await click('#EditPrioritySurname');
  await click('.AddToPriorityForm input[type=submit]'); await click('.AddToPriorityForm input[type=submit]');
  const lockers = await set();
  ok('two lockers in the adapter field\'s set', lockers.length === 2 && lockers.every(n => / \d+$/.test(n)), lockers);
  await click('a[id^=editSequenceButtonId]'); await click('ol.sequence li:first-child button.down');
  await click('[id^=LockerPrioritySequenceUpdate][id$=Submit]');
  await b.goto(base + await b.url()); await ready();
  const reloaded = await set();
  ok('the adapter field\'s reordered sequence stays after a reload', reloaded.join() === [lockers[1], lockers[0]].join(), { lockers, reloaded });
  await click('a[id^=SavePriorityConfiguration]');
  const panel = await b.eval(`document.querySelector('#EditPrioritySurname').closest('tr').innerText`);
  ok('the priority page\'s square leads back to the adapter page', await b.text('h2.adapter-name') === 'Staff ' + stamp && panel.indexOf(lockers[1]) < panel.indexOf(lockers[0]), panel.replace(/\s+/g, ' '));
  // A locker deleted from its own page's operations, after its confirmation.
  await click('nav a[href$="/Locker/LockersIndex"]'); await click('a', 'Archive ' + stamp);
  await b.eval(`window.confirm = () => true; true`); await menu('#LockerDetailsFunctionsDeleteButton');
  ok('locker deleted from its page', (await b.url()).endsWith('/LockersIndex') && !(await mainOnce(text => !text.includes('Archive ' + stamp))).includes('Archive ' + stamp), await b.url());
  require('fs').unlinkSync(csv);
};
